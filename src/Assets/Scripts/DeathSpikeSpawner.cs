/*
 * Each physics step, keeps itself 16 units ahead of the Player's x at y -5. From levelstate 10
 * onward, it may spawn a DeathSpike prefab at its own x.
 */
using UnityEngine;

public class DeathSpikeSpawner : MonoBehaviour {

	public Player Player;
	public Transform Transform;
	public Controller Controller;

	public GameObject DeathSpike;
	public GameObject DeathSpikePrefab;

	public float SpawnPos;

	void Start () {
		Player = GameObject.Find ("Player").GetComponent<Player> ();
		Controller = GameObject.Find ("Controller").GetComponent<Controller>();
		Transform = gameObject.GetComponent<Transform> ();
	}
	
	void FixedUpdate () {
		Vector3 position = new Vector3 (0, -5, 0);

		position.x = Player.transform.position.x + 16;

		Transform.position = position;

		if (Controller.levelstate > 9) {
			SpawnDeathSpike();
		}
	}

	void SpawnDeathSpike(){
		DeathSpikePrefab = Resources.Load<GameObject> ("Prefabs/DeathSpike");
		
		// The integer Random.Range excludes its upper bound. At levelstate 10 it returns 0..99, so
		// a spike appears with chance 1 in 100 per step. Higher states shrink the range and raise
		// that chance.
		int SpawnChance = Random.Range (0, ((60 - Controller.levelstate) * 2));
		
		// Gives 5 to 8, which is halved to a y between 2.5 and 4.
		SpawnPos = Random.Range (5, 9);
		
		if (SpawnChance == 0) {
			DeathSpike = Instantiate (DeathSpikePrefab, new Vector3 (Transform.position.x, SpawnPos / 2, 2), Quaternion.identity) as GameObject;
		}
	}
}
