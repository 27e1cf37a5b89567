using UnityEngine;

public class StartAudio : MonoBehaviour {
    public AudioClip MainBG;
    public AudioSource source;
	// Use this for initialization
	void Start () {
        // The background clip plays once, when the scene starts.
        source.clip = MainBG;
        source.Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
