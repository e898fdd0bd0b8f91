using UnityEngine;

public class Video2script : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
        // Plays the snail clip full screen at start. This only works on mobile.
        Handheld.PlayFullScreenMovie("snail.mp4", Color.black, FullScreenMovieControlMode.Full);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
