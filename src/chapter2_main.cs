/*
 * Steps through a chapter's scene prefabs: Start spawns the one for the saved topic, and
 * Scene_switching destroys the current copy and spawns the next. Update reacts to static flags in
 * Animation_events_chap2 (click_bool re-enables taps, other_bool advances, inst_bool shows
 * instruction text) and to taps on tagged or named colliders. local_click blocks taps after a
 * switch or a screen tap until a flag turns it back on.
 */
using UnityEngine;

public class Chapter2_main : MonoBehaviour {
	/// <summary>
	/// Only "3" selects chap3status; any other value reads Chapter2status.
	/// </summary>
	public string chapter = string.Empty;
	public  GameObject[] scenes;
	public GameObject current_scene_obj;
	public GameObject[] objects;
	public GameObject instruction_text;
	public int current_scene;
	public static bool instruction_bool;
	private int obj_v;
	public string[] instruction;
	private bool local_click = true;
	public static bool skip_scene = false;
	// Use this for initialization
	void Start () {
		if (chapter == "3") {
			print("staus"+current_scene);
			current_scene = chap3status.ch3_current_topic;
			print("staus"+current_scene);
			current_scene_obj = Instantiate(scenes[current_scene],scenes[current_scene].transform.position, Quaternion.identity) as GameObject;
		}
		else
		{
			current_scene = Chapter2status.ch2_current_topic;
			current_scene_obj = Instantiate(scenes[current_scene],scenes[current_scene].transform.position, Quaternion.identity) as GameObject;
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		// click_bool is checked first, so when both it and other_bool are set, the switch waits a
		// frame.
		if (Animation_events_chap2.click_bool) {
			Animation_events_chap2.click_bool =false;
			local_click = true;
		}
		else if(Animation_events_chap2.other_bool)
		{
			Scene_switching();
			Animation_events_chap2.other_bool = false;
		}
		if (Animation_events_chap2.inst_bool) {
			instruction_bool =true;
			// insruction_id picks the string, so it must be within the instruction array.
			instruction_text.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = instruction[Animation_events_chap2.insruction_id];
			instruction_text.SetActive(true);
			Animation_events_chap2.inst_bool = false;
			local_click = true;
		}
		if (!instruction_bool) {
			instruction_text.SetActive(false);		
		}


			if (Input.GetMouseButtonUp (0) && local_click == true && Play_pause.pause_bool == false) {
				Vector2 touchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				RaycastHit2D hit = Physics2D.Raycast (touchPosition, Vector2.zero);
				{
					if (hit.collider != null) {
						if (hit.collider.tag == "click_button") {
							Scene_switching();
					} else if (hit.collider.tag == "screen") {

						// A screen tap shows objects[obj_v] and each child of the current scene
						// whose name contains "active", then blocks taps; obj_v is never assigned
						// here, so it stays 0.
						local_click = false;

						instruction_text.SetActive(false);		
						objects [obj_v].SetActive (true);
						foreach (Transform child in current_scene_obj.transform) {
							if (child.name.Contains ("active")) {
								child.gameObject.SetActive (true);
							}
						}
					}
					else if(hit.collider.name == "Manibot")
					{
						// Manibot switches before raising current_scene, so from 3 it spawns 4 and
						// leaves the index at 5; Manobot raises it first and spawns 5.
						PlayerPrefs.SetString("player","mani");
						PlayerPrefs.Save();
					
						Scene_switching();
						current_scene ++;
						objects [obj_v].SetActive (false);
						
					}
					else if(hit.collider.name == "Manobot")
					{ 
						PlayerPrefs.SetString("player","mano");
						PlayerPrefs.Save();
						current_scene ++;
						objects [obj_v].SetActive (false);
						Scene_switching();
					}
					
					}
				}
		}
	}
	/// <summary>
	/// Each call advances one index and clears local_click, so taps stay off until click_bool or
	/// inst_bool turns them back on.
	/// </summary>
	void Scene_switching()
	{
		instruction_text.SetActive(false);
		Destroy (current_scene_obj);
		current_scene ++;
		current_scene_obj = Instantiate(scenes[current_scene],scenes[current_scene].transform.position, Quaternion.identity) as GameObject;
		// Chapter 3's topics end where the next one starts: scenes 10, 17 and 25.
		if (chapter == "3" && current_scene == 10) chap3status.topic1 = true;
		if (chapter == "3" && current_scene == 17) chap3status.topic2 = true;
		if (chapter == "3" && current_scene == 25) chap3status.topic3 = true;
		local_click = false;
		print ("scene skip" + skip_scene);
		
	}
	
}
