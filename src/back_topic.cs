/*
 * Handles a click on this object's collider and ignores it while paused. go_to chooses the action:
 * open one of two store pages, swap cu for assess, swap finish for content when the collider is
 * tagged content, or otherwise reload the current scene.
 */
using UnityEngine;

public class back_topic : MonoBehaviour {
    public GameObject content;
	public GameObject finish;
	public string go_to;
	public bool back_done;
    public GameObject assess;
    public GameObject cu;

    // Use this for initialization
    void Start () {
		// Resets the saved login value to 0 each time this object starts.
		PlayerPrefs.SetInt ("login",0);
		PlayerPrefs.Save ();
        print("sss"+gameObject.GetComponent<Collider2D>().name);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){
		if (Play_pause.pause_bool == false) {
			if (go_to == "OpenURL_algae") {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.algae");
			} else if (go_to == "OpenURL_back") {
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bact");
			} else if(go_to == "assess"){
                cu.SetActive(false);
                assess.SetActive(true);
            }
            else if (gameObject.GetComponent<Collider2D> ().tag == "content") {
				back_done = true;
                finish.SetActive(false);
                content.SetActive(true);
					
			} else {

				back_done = true;
               	Application.LoadLevel (Application.loadedLevel);		}
		}

	}
}
