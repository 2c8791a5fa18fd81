/*
 * Each physics step, moves this object to two units right of the Player's x, with y and z at zero.
 * It stops moving once the Player is destroyed.
 */
using UnityEngine;

public class CameraPos : MonoBehaviour {

	public Transform Transform;
	public Player Player;

	void Start () {
		Player = GameObject.Find ("Player").GetComponent<Player> ();

		Transform = gameObject.GetComponent<Transform> ();
	}

	void FixedUpdate () {
		if (Player != null) {
			Vector3 pos = new Vector3(0, 0);
			
			pos.x = Player.transform.position.x + 2;
			
			Transform.position = pos;
		}
	}
}
