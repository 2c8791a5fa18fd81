/*
 * Decides whether its platform should drop, and only while something is inside its trigger. A
 * PlatformBlack platform sets MoveDown when Player.PlayerState is true, and a PlatformWhite one
 * when it is false. Otherwise MoveDown clears only once PlatformReturn reports PlayerPresant
 * false, and it is left unchanged while nothing is inside.
 */
using UnityEngine;

public class PlatformTrigger : MonoBehaviour {

	public Transform Transform;

	public Player Player;

	public bool Collided;
	
	public bool MoveDown;

	public bool PlayerPresant;

	void Start () {
		Transform = gameObject.GetComponent ("Transform") as Transform;

		Player = GameObject.Find ("Player").GetComponent <Player> ();
	}
	
	void Update () {
		if (Collided == true) {
			switch(Transform.tag){
				case "PlatformBlack":
				if (Player.PlayerState == true) {
					MoveDown = true;
					}
				else if (PlayerPresant == false) {
						MoveDown = false;
					}
				break;
				case "PlatformWhite":
					if (Player.PlayerState == false){
					MoveDown = true;
					}
				else if (PlayerPresant == false) {
					MoveDown = false;
					}
				break;
			}
		}
	}
	void OnTriggerEnter2D (Collider2D target) {
		Collided = true;
	}
	
	void OnTriggerExit2D (Collider2D target) {
		Collided = false;
	}
}
