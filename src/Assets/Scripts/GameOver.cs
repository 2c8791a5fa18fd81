/*
 * Runs the game-over menu. Down or S sets the Animator's AnimState to 1, up or W sets it to 0, and
 * each plays the select clip. Return then restarts the Level scene or quits.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public Animator Animator;
	public AudioClip Select;

	void Start () {
		Animator = GetComponent<Animator>();

		Select = Resources.Load<AudioClip>("Audio/Select");
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown (KeyCode.DownArrow)) {
			Animator.SetInteger("AnimState", 1);
			AudioSource.PlayClipAtPoint(Select, transform.position);
		} else if (Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown (KeyCode.UpArrow)) {
			Animator.SetInteger("AnimState", 0);
			AudioSource.PlayClipAtPoint(Select, transform.position);
		}
		
		if (Input.GetKeyDown (KeyCode.Return)) {
			// The current choice is read back from the Animator parameter. This class keeps no
			// field of its own for it.
			switch (Animator.GetInteger ("AnimState")) {
			case 0:
				Application.LoadLevel("Level");
				break;
					
			case 1:
				Application.Quit();
				break;
			}
		}
	}
}
