/*
 * Sets the parent PlatformTrigger's PlayerPresant flag to true when any 2D collider enters this
 * trigger and to false when one leaves. PlatformTrigger checks that flag before it lets MoveDown
 * clear.
 */
using UnityEngine;

public class PlatformReturn : MonoBehaviour {

	public Transform Transform;
	
	public PlatformTrigger PlatformTrigger;

	void Start () {
		Transform = gameObject.GetComponent ("Transform") as Transform;

		this.PlatformTrigger = gameObject.GetComponentInParent <PlatformTrigger> ();
	}

	void OnTriggerEnter2D (Collider2D target) {
		PlatformTrigger.PlayerPresant = true;
	}

	void OnTriggerExit2D (Collider2D target) {
		PlatformTrigger.PlayerPresant = false;
	}
}
