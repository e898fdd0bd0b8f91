/*
 * Routes taps on the unit selection screen: each mouse release while click_enabled raycasts under
 * the cursor and plays the camera's click sound on any hit. When the hit's tag names a unit, its
 * index is stored in PlayerPrefs under unit and that unit's scene is loaded; units one to three
 * also stop the camera's mouse movement first.
 */
using UnityEngine;

public class Application_controller : MonoBehaviour {
	public static bool click_enabled;
	private bool play_once=true;
	private AudioSource click_sound;
	public GameObject loading;
	public GameObject planet;
  
  public GameObject init;
  public GameObject ch;
  public GameObject chapter1_loader;
	private bool app_start=true;
	// Use this for initialization
	void Start () {
		click_sound = Camera.main.GetComponent<AudioSource> ();
		click_enabled = true;
		print("level"+Data_passing.level_load_inf);
		print ("level"+PlayerPrefs.GetInt("summarydone"));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)&&click_enabled) {
			
			RaycastHit2D hits = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hits.collider!=null)
			{
				
				click_sound.Play ();
				// Mouse X is the horizontal mouse movement this frame; a unit opens only when it
				// is zero, so a release while the pointer moves sideways opens nothing, though the
				// click sound has already played.
				float f=Input.GetAxis("Mouse X");
				if (f==0) {
					print (f);
					// unit1 and unit5 load the same scene and differ only in the stored unit
					// index, 0 or 4; only unit1 also sets Data_passing.unit.
					if (hits.collider.tag == "unit1") {
                        Camra_move_mouse.cam_move_bool = false;
                        chapter1_loader.SetActive(true);
						PlayerPrefs.SetInt ("unit",0);
						Data_passing.unit=0;
                        print("unit1");
                        Application.LoadLevel("Topic_scene");
					} 
					// unit2 alone sets the topic, resets ch2_curent_topic and saves PlayerPrefs
					// before loading, and it loads asynchronously behind the loading object.
					if (hits.collider.tag == "unit2") {
                        Camra_move_mouse.cam_move_bool = false;
                      
                         PlayerPrefs.SetInt("unit", 1);
                        loading.SetActive(true);
                        Data_passing.topic = 8;
                        PlayerPrefs.SetInt("ch2_curent_topic", 0);
                        PlayerPrefs.Save();
                         Application.LoadLevelAsync("activity");

						
					} 
					if (hits.collider.tag == "unit3") {
                        Camra_move_mouse.cam_move_bool = false;
                        PlayerPrefs.SetInt("unit", 2);
                        Application.LoadLevel("chapter3");
					} 
					if (hits.collider.tag == "unit4") {
                        PlayerPrefs.SetInt("unit", 3);
                        Application.LoadLevel("scene4");
					} 
					if (hits.collider.tag == "unit5") {
						PlayerPrefs.SetInt ("unit", 4);
                        Application.LoadLevel("Topic_scene");
					} 
				}
			}
		}
	}
}
