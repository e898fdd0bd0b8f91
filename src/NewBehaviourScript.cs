using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Plays the earthworm clip full screen at start. Handheld playback only works on mobile.
        Handheld.PlayFullScreenMovie("earthworm.mp4", Color.black, FullScreenMovieControlMode.Full);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
