/*
 * Plays the jump clip once each time the Player clears its Jump or DoubleJump flag. Each
 * SoundPlayed flag is rearmed while the matching Player flag is true and is set again after one
 * frame.
 */
using UnityEngine;

public class Jump : MonoBehaviour {

	public Player Player;

	public AudioClip Jumpsound;

	public bool JumpSoundPlayed;
	public bool DoubleJumpSoundPlayed = true;

	void Start () {
		Player = this.GetComponent<Player> ();
		
		Jumpsound = Resources.Load<AudioClip> ("Audio/Jump");
	}
	
	void Update () {
		if (!Player.Jump && !JumpSoundPlayed) {
			AudioSource.PlayClipAtPoint(Jumpsound, transform.position);
		} 
		JumpSoundPlayed = true;
		if (Player.Jump) {
			JumpSoundPlayed = false;
		}
		if (!Player.DoubleJump && !DoubleJumpSoundPlayed) {
			AudioSource.PlayClipAtPoint(Jumpsound, transform.position);
		} 
		DoubleJumpSoundPlayed = true;
		if (Player.DoubleJump) {
			DoubleJumpSoundPlayed = false;
		}
	}
}
