using UnityEngine;

public class ActivityScreen : MonoBehaviour {
	AudioSource  audio;
	public GameObject next_object;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// When the audio stops, this screen hides itself and shows next_object.
		if(!audio.isPlaying)
		{
			print("stopped");
			gameObject.SetActive(false);
			next_object.SetActive(true);
		}
	}
}
