/*
 * Destroys its object once the Player is more than 14 units to its right. After the Player is
 * gone, it removes the BoxCollider2D components found in its children.
 */
using UnityEngine;

public class ObjectDespawn : MonoBehaviour {

	public Player Player;
	public Transform Transform;
	public float RelativePosition;

	public Component[] BoxColliders;

	void Start () {
		Player = GameObject.Find ("Player").GetComponent<Player> ();
		
		Transform = gameObject.GetComponent<Transform> ();

		BoxColliders = GetComponentsInChildren <BoxCollider2D> ();
	}
	
	void Update () {
		if (Player != null) {
			// RelativePosition keeps its last value after the Player is destroyed.
			RelativePosition = Player.transform.position.x - Transform.position.x;
		}

		if (RelativePosition > 14) {
			Destroy (gameObject);
		}

		if (Player == null) {
			for (int a = 0; a < BoxColliders.Length; a++) {
				Destroy (BoxColliders [a]);
			}
		}
	}
}
