/*
 * Rotates its object 4.5 degrees about the z axis each frame.
 */
using UnityEngine;

public class DeathSpike : MonoBehaviour {

	public Transform Transform;

	void Start () {
	
		Transform = GetComponent<Transform> ();
	}
	
	void Update () {
		Vector3 rot = new Vector3 (0, 0, 4.5f);

		Transform.Rotate (rot);
	}
}
