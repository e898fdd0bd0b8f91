/*
 * Plays the AudioSource on the click object each time the mouse is released over this object's
 * collider.
 */
using UnityEngine;

public class clicked : MonoBehaviour {
	public GameObject click;
	// Use this for initialization
	void Start () {
		print ("start clicked"+name);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseUp()
	{print ("clicked");
		click.GetComponent<AudioSource>().Play();
	}
}
