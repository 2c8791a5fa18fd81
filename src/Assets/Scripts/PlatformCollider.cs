/*
 * Mirrors the parent PlatformTrigger's MoveDown flag by moving this object 20 units down, or back
 * up. MovedDown records which position it is in, so each change of the flag moves the object once.
 */
using UnityEngine;

public class PlatformCollider : MonoBehaviour {

	public PlatformTrigger PlatformTrigger;

	public Transform Transform;

	public bool MovedDown;

	void Start () {
		Transform = gameObject.GetComponent ("Transform") as Transform;

		PlatformTrigger = gameObject.GetComponentInParent <PlatformTrigger> ();
	}

	void Update () {
		// The MovedDown checks keep the moves paired: each 20-unit drop is followed by at most one
		// 20-unit rise, and only after the trigger clears MoveDown.
		if (MovedDown == false && PlatformTrigger.MoveDown == true) {
			MoveDown ();

			MovedDown = true;
		}
		if (MovedDown == true && PlatformTrigger.MoveDown == false) {
			MoveUp ();

			MovedDown = false;
		}
	}

	void MoveDown(){
		Transform = gameObject.GetComponent ("Transform") as Transform;
		Vector3 position = Transform.position;
		
		position = new Vector3 (position.x, Transform.position.y - 20, Transform.position.z);
		
		Transform.position = position;
	}

	void MoveUp(){
		Transform = gameObject.GetComponent ("Transform") as Transform;
		Vector3 position = Transform.position;
		
		position = new Vector3 (position.x, Transform.position.y + 20, Transform.position.z);
		
		Transform.position = position;
	}
}
