/*
 * Runs the main menu. W, S or the arrow keys step AnimState between 0 and 2, each step playing the
 * select clip, and Return loads Level or HowToPlay or quits. The state is copied to the Animator
 * every frame.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public Animator Animator;
	public int AnimState = 0;

	public AudioClip Select;
	public AudioClip Choose;

	void Start () {
		Animator = GetComponent<Animator>();

		Select = Resources.Load<AudioClip>("Audio/Select");
		Choose = Resources.Load<AudioClip>("Audio/Choose");
	}

	void Update () {
		// The != 2 and != 0 guards clamp the choice, so pressing down on the last entry or up on
		// the first does nothing.
		if ((Input.GetKeyDown (KeyCode.S) || Input.GetKeyDown (KeyCode.DownArrow)) && AnimState != 2) {
			AnimState += 1;
			AudioSource.PlayClipAtPoint(Select, transform.position);
		} else if ((Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown (KeyCode.UpArrow)) && AnimState != 0) {
			AnimState -= 1;
			AudioSource.PlayClipAtPoint(Select, transform.position);
		}

		if (Input.GetKeyDown (KeyCode.Return)) {
			switch (AnimState) {
				case 0:
					Application.LoadLevel("Level");
					break;
			
				case 1:
					Application.LoadLevel("HowToPlay");
					break;

				case 2:	
					Application.Quit();
					break;
			}
		}
		Animator.SetInteger ("AnimState", AnimState);
	}
}
