/*
 * Keeps itself 16 units ahead of the Player at y -5 and spawns platform prefabs there at a rate
 * set by Controller.levelstate. Timer counts only the physics steps in which the Player is moving,
 * so spawning pauses when the Player stalls. When Timer reaches the threshold for the current
 * state, SpawnPlatform places a random prefab at a random height and Timer restarts from 0. Both
 * lookup tables are filled in Start, so SpawnPlatform works only after Start has run.
 */
using UnityEngine;

public class PlatformSpawner : MonoBehaviour {

	public Transform Transform;

	public Controller Controller;
	
	public Player Player;

	public int Timer;

	public GameObject Platform;
	/// <summary>
	/// The sixteen slots pair black and white variants. Some prefabs appear more than once (each
	/// size-1 prefab twice, the size-3 and size-4 prefabs several times), so they are picked more
	/// often at high levelstate.
	/// </summary>
	public GameObject[] PlatformPrefab = new GameObject[16];

	/// <summary>
	/// Fifteen y values from -4.72 down to -8.6, each chosen with equal chance.
	/// </summary>
	public float[] PlatformSpawnPos = new float[15];

	void Start () {
		Controller = GameObject.Find ("Controller").GetComponent<Controller>();

		Player = GameObject.Find ("Player").GetComponent<Player> ();

		Transform = gameObject.GetComponent<Transform> ();

		//creation of prefabs from Resources file 
		PlatformPrefab [0] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/1");
		PlatformPrefab [1] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/1");
		PlatformPrefab [2] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/1");
		PlatformPrefab [3] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/1");

		PlatformPrefab [4] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/2");
		PlatformPrefab [5] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/2");

		PlatformPrefab [6] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/3");
		PlatformPrefab [7] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/3");

		PlatformPrefab [8] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/4");
		PlatformPrefab [9] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/4");

		PlatformPrefab [10] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/3");
		PlatformPrefab [11] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/3");

		PlatformPrefab [12] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/4");
		PlatformPrefab [13] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/4");

		PlatformPrefab [14] = Resources.Load<GameObject> ("Prefabs/PlatformBlack/4");
		PlatformPrefab [15] = Resources.Load<GameObject> ("Prefabs/PlatformWhite/4");

		//hard code the spawn location of platforms
		PlatformSpawnPos [0] = -4.72f;
		PlatformSpawnPos [1] = -4.9f;
		PlatformSpawnPos [2] = -5;
		PlatformSpawnPos [3] = -5.23f;
		PlatformSpawnPos [4] = -5.67f;
		PlatformSpawnPos [5] = -5.9f;
		PlatformSpawnPos [6] = -6.1f;
		PlatformSpawnPos [7] = -6.25f;
		PlatformSpawnPos [8] = -6.6f;
		PlatformSpawnPos [9] = -6.85f;
		PlatformSpawnPos [10] = -7.00f;
		PlatformSpawnPos [11] = -7.4f;
		PlatformSpawnPos [12] = -7.85f;
		PlatformSpawnPos [13] = -8.3f;
		PlatformSpawnPos [14] = -8.6f;
	}

	void FixedUpdate () {
		// Player.Moving is true only while the Player's x velocity is above 1.4.
		if (Player.Moving == true) {
			Timer += 1;
		}
		//spawn platforms based on the players movement
		Vector3 position = new Vector3 (0, -5, 0);
		
		position.x = Player.transform.position.x + 16;
		
		Transform.position = position;

		// Each threshold is a base plus 12. Example: in state 1 a platform spawns every 112 moving
		// steps, and in states 12 to 15 every 60. State 7 waits 84 steps, slightly longer than
		// state 6 at 82.
		switch(Controller.levelstate){
		case 1:
			if(Timer >= 100 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 2:
			if(Timer >= 94 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 3:
			if(Timer >= 87 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 4:
			if(Timer >= 82 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 5:
			if(Timer >= 76 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 6:
			if(Timer >= 70 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 7:
			if(Timer >= 72 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 8:
			if(Timer >= 68 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 9:
			if(Timer >= 64 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 10:
			if(Timer >= 58 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 11:
			if(Timer >= 52 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 12:
			if(Timer >= 48 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 13:
			if(Timer >= 48 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 14:
			if(Timer >= 48 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;

		case 15:
			if(Timer >= 48 + 12){
				SpawnPlatform();
				Timer = 0;
			} 
			break;
		}
	}

	void SpawnPlatform() {
		// The exclusive upper bound means state 1 can pick only index 0, state 3 picks from
		// indices 0 to 2, and larger prefabs (index 4 and up) first appear from state 5.
		int Type = Random.Range (0, Controller.levelstate);

		int Spawn = Random.Range (0, PlatformSpawnPos.Length);

		// Platforms are placed at z 3. Their y is taken from the table, not from this object's -5.
		Platform = Instantiate(PlatformPrefab[Type], new Vector3(Transform.position.x, PlatformSpawnPos[Spawn], 3), Quaternion.identity) as GameObject;
	}
}
