/*
 * Each frame looks for an object tagged AudioPlayer and, if there is none, instantiates the prefab
 * that Start loaded, at the origin.
 */
using UnityEngine;

public class AudioSpawner : MonoBehaviour {

	public GameObject AudioPlayer;

	public GameObject AudioPlayerPrefab;

	// Use this for initialization
	void Start () {
		AudioPlayerPrefab = Resources.Load<GameObject> ("Prefabs/AudioPlayer");
	}
	
	// Update is called once per frame
	void Update () {
		AudioPlayer = GameObject.FindGameObjectWithTag ("AudioPlayer");
		
		if (AudioPlayer == null) {
			AudioPlayer = Instantiate(AudioPlayerPrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			
			print(AudioPlayer);
		}
	}
}
