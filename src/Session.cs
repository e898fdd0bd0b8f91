/*
 * Escape pauses game time and audio and spawns a confirm dialog below the camera; a click on a
 * collider tagged yes quits, and one tagged no resumes and destroys the dialog.
 */
using UnityEngine;

public class Session : MonoBehaviour {
	public GameObject g_name;
	public GameObject confirm;
	private GameObject dialog;
	private bool once;
	void Start () {
	}

// Update is called once per frame
	void Update () {
		// The once flag stops repeated Escape presses from spawning a second dialog until yes or
		// no clears it.
		if (once == false && Input.GetKeyDown("escape"))
		{
			once=true;
			Time.timeScale = 0;
			AudioListener.pause = true;
			dialog= Instantiate(confirm, new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y-150,0), Quaternion.identity) as GameObject;
		}
			if(Input.GetMouseButtonUp(0)){
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit.collider!=null&&hit.collider.tag=="yes"){
				once=false;
				Time.timeScale = 1;
				AudioListener.pause = false;
				Application.Quit();
			}else if(hit.collider!=null&& hit.collider.tag=="no"){
				once=false;
				Time.timeScale = 1;
				AudioListener.pause = false;
				Destroy(dialog);
			}
	
	}
}
		void delay(){
			Application_controller.click_enabled=true;
		}


}
