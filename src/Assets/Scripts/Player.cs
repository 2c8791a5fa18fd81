/*
 * Controls the runner. It pushes the body right with a force and a speed cap that both scale with
 * Controller.GameTimer, and gives up to two jumps on Space. F toggles a black or white state with
 * a matching sprite. It sets Controller.GameOver after falling below y -6.2. Jump, PlatformSpawner
 * and PlatformTrigger read its public flags.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	public bool PlayerState;
	public bool PlaySound;
	public bool Moving;
	public bool Jump;
	public bool DoubleJump;

	public SpriteRenderer SpriteRenderer;
	public Controller Controller;
	public Transform Transform;
	public Component Collider;

	public AudioClip JumpSound;

	public Vector2 MaxVel = new Vector2 (5, 5);

	void Start () {
		JumpSound = Resources.Load<AudioClip> ("Audio/Jump");

		SpriteRenderer = gameObject.GetComponent <SpriteRenderer> ();

		Transform = gameObject.GetComponent<Transform>();

		Controller = GameObject.Find ("Controller").GetComponent<Controller>();
	}
	
	void Update () 
	{
		float HForce = 0;

		Vector2 vel = rigidbody2D.velocity;

		// Only an exact zero vertical velocity, such as while resting on a platform, rearms both
		// jumps.
		if (vel.y == 0) {
			DoubleJump = true;
			Jump = true;
		}

		float absVelocity = Mathf.Abs (vel.x);

		float speed = 0;
		
		// Example: with GameTimer at 2, speedChange is 10 and MaxVel.x becomes 10, so a force of
		// 10 is applied only while the absolute x speed is under 10.
		float speedChange = 5 * Controller.GameTimer;
		
		if (absVelocity < MaxVel.x)
		{
			speed = speedChange;
		}

		Vector3 position = Transform.position;

		if (position.y <= -6.2f) {
			Controller.GameOver = true;
		}
		// MaxVel is updated after the check above, so the cap used in that check is the one set on
		// the previous frame.
		MaxVel.x = 5 * Controller.GameTimer;

		if (vel.x > 1.4f) {
			Moving = true;
		} else {
			Moving = false;
		}

		if (Input.GetKeyDown (KeyCode.Space)) {
			if(Jump == true){
				// The first press finds DoubleJump true: it sets y velocity to 8.84 and clears
				// DoubleJump. A second press sets y velocity to 10.8 and clears Jump. Further
				// presses do nothing until y velocity is zero again.
				switch(DoubleJump){
					case false:
					Vector2 secondJump = new Vector2(rigidbody2D.velocity.x, 10.8f);
					rigidbody2D.velocity = secondJump;

					Jump = false;

					PlaySound = true;
					break;
	
					case true:
					Vector2 jump = new Vector2(rigidbody2D.velocity.x, 8.84f);
					rigidbody2D.velocity = jump;
					
					DoubleJump = false;

					PlaySound = true;
					break;
				}
			}
		}
		if (PlaySound == true) {
			PlaySound = false;

			AudioSource.PlayClipAtPoint(JumpSound, Transform.position);
		}

		if (Input.GetKeyDown (KeyCode.F)) {
			// PlayerState true shows the PlayerBlack sprite and false shows PlayerWhite.
			// PlatformTrigger compares this value with a platform's tag.
			switch(PlayerState){
			case false:
				
				PlayerState = true;
				break;
				
			case true:
				PlayerState = false;
				break;
			}

			SpriteUpdate();
		}
		//Forces player to move at the speed dependent on the speed change
		rigidbody2D.AddForce (new Vector2 (speed, HForce));
	}

	void SpriteUpdate(){
		switch (PlayerState) {
			case false:
				SpriteRenderer.sprite = Resources.Load <Sprite> ("Sprites/PlayerWhite");
				break;
			
			case true:
				SpriteRenderer.sprite = Resources.Load <Sprite> ("Sprites/PlayerBlack");
				break;
		}
	}

	void OnTriggerEnter2D (Collider2D Target)
	{
		//Checks if the player is colliding with the death projectile
		if (Target.gameObject.tag == "Death") {
			// A Death-tagged trigger launches the player up and to the right and destroys its
			// PolygonCollider2D. With no collider left, it no longer lands on platforms.
			Collider = GetComponent <PolygonCollider2D>();
			rigidbody2D.velocity = new Vector2 (5, 14);
			Destroy(Collider);

		}
	}
}
