using UnityEngine;

public class PlatformPos : MonoBehaviour {

	public Transform Transform;
	
	void Awake () {
		Transform = gameObject.GetComponent ("Transform") as Transform;
		Vector3 position = Transform.position;
		
		position = new Vector3 (position.x, Transform.position.y, transform.position.z);
		
		position.y += 7.6f;
		
		Transform.position = position;
	}
}
