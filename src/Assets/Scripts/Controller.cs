/*
 * Tracks the run's pacing and how it ends. GameTimer is a speed multiplier that Player reads.
 * LevelTimer advances levelstate, which PlatformSpawner and DeathSpikeSpawner read. Player sets
 * GameOver when it falls, and the next physics step tears down the level and shows the game-over
 * prefab. R reloads the Level scene at any time.
 */
using UnityEngine;

public class Controller : MonoBehaviour {

	/// <summary>
	/// Grows by a fixed amount each physics step until it passes 3.22, then stops. Player
	/// multiplies its force and speed cap by this value.
	/// </summary>
	public float GameTimer = 1.0f;
	public float LevelTimer;
	/// <summary>
	/// Starts at 1. Once case 15 raises it to 16, no case matches and it stops changing.
	/// </summary>
	public int levelstate = 1;

	public bool GameOver;

	public CameraPos CameraPos;
	public GameObject GameOverMenu;

	public GameObject[] ToDestroy = new GameObject[3];

	public Transform SpawnPos;

	void Start () {

	}

	void FixedUpdate () {
		LevelTimer += 0.0001f;

		// The growth is faster below 2.12 (0.00032 per step) than between 2.12 and 3.22 (0.00012
		// per step).
		if (GameTimer < 2.12f) {
			GameTimer += 0.00032f;
		} else if(GameTimer < 3.22f){
			GameTimer += 0.00012f;
		}

		if (Input.GetKeyDown (KeyCode.R)) {
			Application.LoadLevel("Level");
		}

		switch (levelstate) {
		case 1:
			// Example: 48 * 0.001 = 0.048, and LevelTimer gains 0.0001 per step, so state 1 lasts
			// about 481 physics steps. Later states last longer.
			if(LevelTimer >48 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 2:
			if(LevelTimer > 58 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 3:
			if(LevelTimer > 68 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 4:
			if(LevelTimer > 68 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 5:
			if(LevelTimer > 88 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 6:
			if(LevelTimer > 88 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 7:
			if(LevelTimer > 92 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 8:
			if(LevelTimer > 92 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 9:
			if(LevelTimer > 100 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 10:
			if(LevelTimer > 100 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 11:
			if(LevelTimer > 100 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 12:
			if(LevelTimer > 100 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 13:
			if(LevelTimer >120 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 14:
			if(LevelTimer > 120 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		case 15:
			if(LevelTimer > 120 * 0.001f){
				levelstate ++;
				LevelTimer = 0;
			}
			break;
		}

		// EndGame clears GameOver, so the teardown runs only once per game over.
		if (GameOver) {
			EndGame ();
		}
	}

	/// <summary>
	/// Looks the objects up by name when it runs. It destroys the player and both spawners, removes
	/// the camera's CameraPos so the camera stops following, then places the game-over prefab at
	/// the camera's x, at z 2.
	/// </summary>
	void EndGame(){
		CameraPos = GameObject.Find ("Main Camera").GetComponent<CameraPos> ();

		// SpawnPos is taken from the camera before anything is destroyed, so the menu appears
		// where the view stopped.
		SpawnPos = GameObject.Find ("Main Camera").GetComponent<Transform> ();
		
		ToDestroy [0] = GameObject.Find ("Player");
		ToDestroy[1] = GameObject.Find ("PlatformSpawner");
		ToDestroy[2] = GameObject.Find ("DeathSpikeSpawner");

		for (int a = 0; a < ToDestroy.Length; a++) {
			Destroy(ToDestroy[a]);
		}
		Destroy (CameraPos);
		GameOver = false;

		GameObject GameOverPrefab = Resources.Load<GameObject> ("Prefabs/GameOver");
		GameOverMenu = Instantiate(GameOverPrefab, new Vector3(SpawnPos.position.x, 0, 2), Quaternion.identity) as GameObject;
	}
}
