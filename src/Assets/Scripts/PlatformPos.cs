/*
 * Lifts its object 7.6 units on y once, in Awake.
 */
using UnityEngine;

public class PlatformPos : MonoBehaviour {

	public Transform Transform;
	
	void Awake () {
		Transform = gameObject.GetComponent ("Transform") as Transform;
		Vector3 position = Transform.position;
		
		position.y += 7.6f;
		
		Transform.position = position;
	}
}
