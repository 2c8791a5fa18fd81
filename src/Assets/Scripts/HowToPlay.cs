/*
 * Returns to the menu scene while Escape is held or when Return is pressed.
 */
using UnityEngine;

public class HowToPlay : MonoBehaviour {

	void Start () {

	}

	void Update () {
		if (Input.GetKey (KeyCode.Escape) || Input.GetKeyDown (KeyCode.Return)) {
			Application.LoadLevel("menu");
		}
	}
}
