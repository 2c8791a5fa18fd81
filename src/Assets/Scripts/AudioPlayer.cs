using UnityEngine;

/// <summary>
/// Persists across scene loads so the soundtrack keeps playing instead of restarting.
/// </summary>
public class AudioPlayer : MonoBehaviour {
	
	public AudioSource Audio;
	public AudioClip Soundtrack;

	// Use this for initialization

	void Awake () {
		// Unity applies this to the whole GameObject, so the added AudioSource survives too.
		DontDestroyOnLoad(this);
	}

	void Start () {
		Audio = gameObject.AddComponent<AudioSource>();
		Soundtrack = Resources.Load<AudioClip> ("Audio/Soundtrack");
		
		Audio.loop = true;
		Audio.clip = Soundtrack;
		Audio.Play ();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
