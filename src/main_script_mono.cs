/*
 * Runs a two-plant seed lesson driven by voiced dialogues and taps. Update starts dialogues 0 and
 * 1 in order, and the end of dialogue 1 makes the unseen plants tappable. MouseClickOnTrees routes
 * each tap by collider name: a plant zooms in and plays its dialogue, its seed opens labelled
 * details, and each label part shows its text. back_method returns to the two-plant screen. Once
 * both plants are seen, dialogue 4 switches to next_scene. The handlers share dialogue_bool and
 * dialogue_playing, current_plant_tapped, seen_plant and the check flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class main_script_mono : MonoBehaviour {

	public GameObject[] plants_screen1;
	public GameObject[] bg_screens;
	
	public GameObject  zoom_bar;
	public GameObject left_plant_feature;
	public GameObject right_plant_feature;
	
	public GameObject[] details_of_seed;
	public GameObject dialogues;
	public GameObject[] buttons;
	private int no_of_dialogues;
	/// <summary>
	/// One 0/1 flag per dialogue index; each caller sets its flag before starting the coroutine, so
	/// every guarded dialogue starts at most once.
	/// </summary>
	private int[] dialogue_bool;
	/// <summary>
	/// Set while a guarded dialogue runs and cleared when any dialogue coroutine ends; the plant
	/// and back handlers skip their dialogue while it is set.
	/// </summary>
	private bool dialogue_playing;
	private float dialogue_time;
	public GameObject[] seed_labels;
	private GameObject label_heading;
	private GameObject label_explanation;
	private int left_label_clicks;
	
	/// <summary>
	/// Visited flags for seed label indices 0 to 5, cleared whenever a plant is opened and summed
	/// by appear_back_button.
	/// </summary>
	private int[] check;
	public GameObject[] embryo_label;
	/// <summary>
	/// 0 for the left plant, 1 for the right; it picks the label count, seed details and label
	/// texts used by later taps.
	/// </summary>
	private int current_plant_tapped;
	private int[] seen_plant;
	/// <summary>
	/// Label count per plant: 5 on the left (indices 0 to 4) and 6 on the right, whose extra index
	/// 5 is the endosperm.
	/// </summary>
	private int[] no_of_labels;
	public GameObject[] instructions;
	public GameObject next_scene;
	public TextMesh plant_name;
	
    void Start () {
	
		bg_screens[0].SetActive(true);
	
    	no_of_dialogues = 9;
    	dialogue_bool = new int[no_of_dialogues];
		for(int i = 0; i < no_of_dialogues; i++) {
			dialogue_bool[i] = 0;
		}
		dialogue_playing = false;
		
		check = new int[6];
		
		seen_plant = new int[2];
		seen_plant[0] = 0;
		seen_plant[1] = 0;
		
		no_of_labels = new int[2];
		no_of_labels[0] = 5;
		no_of_labels[1] = 6;
    }
	
    void Update () {
		// Dialogue 0 starts on the first frame; once it ends and clears dialogue_playing, the next
		// frame starts dialogue 1, whose end unlocks the plants.
		if(dialogue_bool[0] == 0 && !dialogue_playing) {
			dialogue_bool[0] = 1;
			dialogue_playing = true;
			StartCoroutine(PlayDialogue(0));
		}
		else if(dialogue_bool[1] == 0 && !dialogue_playing) {
			dialogue_bool[1] = 1;
			StartCoroutine(PlayDialogue(1));
		}
		
    	MouseClickOnTrees();
    }
	
	//function to start dialogue	
    IEnumerator PlayDialogue(int dialogue_no) {
    	
        if(dialogue_no == 4) {
			instructions[0].SetActive(false);
			plant_name.text = string.Empty;
        }
		
		// Dialogues are children of dialogues, indexed by number; the first child of each holds
		// the AudioSource whose clip length sets the wait.
		dialogues.transform.GetChild(dialogue_no).gameObject.SetActive(true);
		
		GameObject dialogue = dialogues.transform.GetChild(dialogue_no).gameObject;
		dialogue_time = dialogue.transform.GetChild(0).gameObject.GetComponent<AudioSource>().clip.length;
		
		// Waits one second past the clip, so a 6.5 s clip keeps the dialogue on for 7.5 s.
		yield return new WaitForSeconds(dialogue_time + 1);
		
		
		dialogues.transform.GetChild(dialogue_no).gameObject.SetActive(false);
		dialogue_playing = false;
		
		// The end of dialogue 1 makes the still-unseen plants tappable and shows the first
		// instruction.
		if(dialogue_no == 1) {
			if(seen_plant[0] == 0)
				plants_screen1[0].GetComponent<Collider2D>().enabled = true;
				
			if(seen_plant[1] == 0)
				plants_screen1[1].GetComponent<Collider2D>().enabled = true;
			
			instructions[0].SetActive(true);
		}
		
        else if (dialogue_no == 3) {
			// Dialogue 3 belongs to the left plant and dialogue 2 to the right; when either ends,
			// that plant's seed (feature child 2) becomes tappable.
			left_plant_feature.transform.GetChild(2).GetComponent<Collider2D>().enabled = true;
			plant_name.text = string.Empty;
			instructions[1].SetActive(true);
			print(left_plant_feature.transform.GetChild(2));
		}
		else if (dialogue_no == 2) {
			right_plant_feature.transform.GetChild(2).GetComponent<Collider2D>().enabled = true;
			plant_name.text = string.Empty;
			instructions[1].SetActive(true);
			print(right_plant_feature.transform.GetChild(2));
		}
		
		else if(dialogue_no == 4) {
			// Dialogue 4 closes this lesson and hands over to next_scene.
			this.gameObject.SetActive(false);
			next_scene.SetActive(true);
		}
    }
	
	void MouseClickOnTrees() {
	
		if (Input.GetMouseButtonUp(0))
            {
				
                // A 2D ray with zero direction returns the collider under the cursor point.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit.collider!=null) {
					// Any hit, including a label or back tap, switches to the second background
					// first; back_method switches it back afterwards.
					bg_screens[0].SetActive(false);
					bg_screens[1].SetActive(true);
					if (hit.collider.name == "left_plant") { 
						print("left plant");
						seen_plant[0] = 1;
						current_plant_tapped = 0;
						instructions[0].SetActive(false);
						
						for(int i = 0; i < 6; i++) {
							check[i] = 0;
						}
						
						plants_screen1[1].SetActive(false);
						plants_screen1[0].GetComponent<Collider2D>().enabled = false;
						
						// The plant slides to x 0 over 1 s; the zoom bar and feature parts fade in
						// after a 1 s delay, so they appear once the slide ends.
						LeanTween.moveX(plants_screen1[0], 0, 1);
						
						for(int i = 0; i < 3; i++) {
							LeanTween.alpha(zoom_bar.transform.GetChild(i).gameObject, 1f, 1).setDelay(1);
							LeanTween.alpha(left_plant_feature.transform.GetChild(i).gameObject, 1, 1).setDelay(1);
						}
						
						plant_name.text = "Orange plant";
						
						// The plant's dialogue plays only the first time and only if no guarded
						// dialogue is running; the seed collider is enabled when it ends.
						int dialogue_no = 3;
						if(dialogue_bool[dialogue_no] == 0 && !dialogue_playing) {
							dialogue_bool[dialogue_no] = 1;
							dialogue_playing = true;
							StartCoroutine(PlayDialogue(dialogue_no));
						}
					}
					
					else if(hit.collider.name == "right_plant") {
						print("right plant");
						seen_plant[1] = 1;
						current_plant_tapped = 1;
						instructions[0].SetActive(false);
						for(int i = 0; i < 6; i++) {
							check[i] = 0;
						}
						plants_screen1[0].SetActive(false);
						plants_screen1[1].GetComponent<Collider2D>().enabled = false;
						
						LeanTween.moveLocalX(plants_screen1[1], -184, 1);
						
						for(int i = 0; i < 3; i++) {
							LeanTween.alpha(zoom_bar.transform.GetChild(i).gameObject, 1f, 1).setDelay(1);
							LeanTween.alpha(right_plant_feature.transform.GetChild(i).gameObject, 1, 1).setDelay(1);
						}
						
						plant_name.text = "Maize plant";
						
						int dialogue_no = 2;
						if(dialogue_bool[dialogue_no] == 0 && !dialogue_playing) {
							dialogue_bool[dialogue_no] = 1;
							dialogue_playing = true;
							StartCoroutine(PlayDialogue(dialogue_no));
						}
					}
					
					else if(hit.collider.name == "seed_left_plant") {
						print("seed_left_plant");
						plant_name.text = string.Empty;
						instructions[1].SetActive(false);
						// The seed collider is turned off so the seed opens once; child 2 then
						// slides up while the zoom bar's fourth child and the seed details fade
						// in.
						left_plant_feature.transform.GetChild(2).GetComponent<Collider2D>().enabled = false;
						plants_screen1[0].SetActive(false);
						left_plant_feature.transform.GetChild(0).gameObject.SetActive(false);
						left_plant_feature.transform.GetChild(1).gameObject.SetActive(false);
						
						for(int i = 0; i < 3; i++) {
							LeanTween.alpha(zoom_bar.transform.GetChild(i).gameObject, 0f, .1f);
						}
						
						LeanTween.moveY(left_plant_feature.transform.GetChild(2).gameObject, 300, 1).setDelay(0.5f);
						LeanTween.alpha(zoom_bar.transform.GetChild(3).gameObject, 1f, 2).setDelay(1);
						LeanTween.alpha(details_of_seed[0], 1f, 2).setDelay(1);
						
						// Label index 4 (embryo) is delayed 2 s through display_embryo, which
						// Invoke finds by its name string. The left seed shows children 0 to 3 at
						// once, and the right seed also shows 5.
						for(int i = 0; i < no_of_labels[current_plant_tapped]; i++) {
							if(i == 4)
								Invoke("display_embryo", 2f);
							else {
								details_of_seed[0].transform.GetChild(i).gameObject.SetActive(true);
							}
						}
						
						instructions[2].SetActive(true);
					}
					
					else if(hit.collider.name == "seed_right_plant") {
						print("seed_right_plant");
						plant_name.text = string.Empty;
						instructions[1].SetActive(false);
						right_plant_feature.transform.GetChild(2).GetComponent<Collider2D>().enabled = false;
						plants_screen1[1].SetActive(false);
						right_plant_feature.transform.GetChild(0).gameObject.SetActive(false);
						right_plant_feature.transform.GetChild(1).gameObject.SetActive(false);
						
						for(int i = 0; i < 3; i++) {
							LeanTween.alpha(zoom_bar.transform.GetChild(i).gameObject, 0f, .1f);
						}
						
						LeanTween.moveY(right_plant_feature.transform.GetChild(2).gameObject, 300, 1).setDelay(0.5f);
						LeanTween.alpha(zoom_bar.transform.GetChild(3).gameObject, 1f, 2).setDelay(1);
						LeanTween.alpha(details_of_seed[1], 1f, 2).setDelay(1);
						
						for(int i = 0; i < no_of_labels[current_plant_tapped]; i++) {
							if(i == 4)
								Invoke("display_embryo", 2f);
							else
								details_of_seed[1].transform.GetChild(i).gameObject.SetActive(true);
						}
						
						instructions[2].SetActive(true);
					}
					
					else if(hit.collider.name == "Seed Coat left") {
						// Each part name maps to a label index; the left seed has no index 5.
						appear_back_button(0);
						set_label(0);
						
					}
					else if(hit.collider.name == "Plumule left") {
						appear_back_button(1);
						set_label(1);
					}
					else if(hit.collider.name == "Radicle left") {
						appear_back_button(2);
						set_label(2);
					}
					else if(hit.collider.name == "Cotyledon left") {
						appear_back_button(3);
						set_label(3);
					}
					else if(hit.collider.name == "Embryo left") {
						appear_back_button(4);
						set_label(4);
					}
					
					else if(hit.collider.name == "Seed Coat right") {
						appear_back_button(0);
						set_label(0);
					}
					else if(hit.collider.name == "Plumule right") {
						appear_back_button(1);
						set_label(1);
					}
					else if(hit.collider.name == "Radicle right") {
						appear_back_button(2);
						set_label(2);
					}
					else if(hit.collider.name == "Cotyledon right") {
						appear_back_button(3);
						set_label(3);
					}
					else if(hit.collider.name == "Embryo right") {
						appear_back_button(4);
						set_label(4);
					}
					else if(hit.collider.name == "Endosperm right") {
						appear_back_button(5);
						set_label(5);
					}
					else if(hit.collider.name == "back_button") {
						back_method();
					}
					
					// Every hit except back turns off both plant colliders; back_method re-enables
					// those of unseen plants.
					if(hit.collider.name != "back_button") {
						plants_screen1[0].GetComponent<Collider2D>().enabled = false;
						plants_screen1[1].GetComponent<Collider2D>().enabled = false;
					}
				}
			}
	}
	
	/// <summary>
	/// Hides every heading and explanation child of the current plant's label set, then shows the
	/// pair at index label; for example, "Radicle right" hides children 0 to 5 and shows child 2 of
	/// each.
	/// </summary>
	void set_label(int label) {
			
			int i = 0;
			int label_heading_all_false = 0;
			instructions[2].SetActive(false);
			
			
			label_heading = seed_labels[current_plant_tapped].transform.GetChild(0).gameObject;
			label_explanation = seed_labels[current_plant_tapped].transform.GetChild(1).gameObject;
			
			for(; i < no_of_labels[current_plant_tapped]; i++) {
				
					label_heading.transform.GetChild(i).gameObject.SetActive(false);
					label_explanation.transform.GetChild(i).gameObject.SetActive(false);
					
			}
			
			
				
			label_heading.transform.GetChild(label).gameObject.SetActive(true);
			label_explanation.transform.GetChild(label).gameObject.SetActive(true);
		
	}
	
	/// <summary>
	/// Records the tapped label and shows the back button once the number of distinct visited
	/// labels equals the plant's label count. Repeat taps add nothing, so the left seed needs all
	/// five of 0 to 4.
	/// </summary>
	void appear_back_button(int label) {
		check[label] = 1;
		
		int sum = 0;
		
		for(int i = 0; i < check.Length; i++)
			sum += check[i];
		
		if(sum == no_of_labels[current_plant_tapped])
			buttons[0].SetActive(true);
	}
	
	/// <summary>
	/// Runs 2 s after a seed opens and reads current_plant_tapped at that moment. It shows embryo
	/// child 4 with its first child, the back button, and one more child: 5 on the left or 6 on the
	/// right, one past each seed's label range.
	/// </summary>
	void display_embryo() {
		print("embryo"+ details_of_seed[current_plant_tapped].transform.GetChild(4).gameObject.transform.GetChild(0).gameObject);
		
		details_of_seed[current_plant_tapped].transform.GetChild(4).gameObject.SetActive(true);
		buttons[0].SetActive(true);
		details_of_seed[current_plant_tapped].transform.GetChild(4).gameObject.transform.GetChild(0).gameObject.SetActive(true);
		
		if(current_plant_tapped == 0)
			details_of_seed[current_plant_tapped].transform.GetChild(5).gameObject.SetActive(true);
		else
			details_of_seed[current_plant_tapped].transform.GetChild(6).gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Restores the two-plant screen after a seed has been explored.
	/// </summary>
	void back_method() {
		print("back_button");
		
		instructions[2].SetActive(false);
		instructions[0].SetActive(true);
		
		buttons[0].SetActive(false);
		
		bg_screens[0].SetActive(true);
		bg_screens[1].SetActive(false);
		
		// The opened seed is hidden so it cannot be tapped again.
		if(current_plant_tapped == 0)
			left_plant_feature.transform.GetChild(2).gameObject.SetActive(false);
		else
			right_plant_feature.transform.GetChild(2).gameObject.SetActive(false);
		
		LeanTween.alpha(zoom_bar.transform.GetChild(3).gameObject, 0f, .1f);
		
		details_of_seed[current_plant_tapped].SetActive(false);
		
		// Fixed local positions undo the slide tweens.
		plants_screen1[0].gameObject.transform.localPosition = new Vector3(-608, -42, 0);
		plants_screen1[1].gameObject.transform.localPosition = new Vector3(292, -53, 0);
		
		plants_screen1[0].SetActive(true);
		plants_screen1[1].SetActive(true);
		
		// Only unseen plants get their collider back, so each plant opens once.
		if(seen_plant[0] == 0) {
			plants_screen1[0].GetComponent<Collider2D>().enabled = true;
		}
		
		if(seen_plant[1] == 0) {
			plants_screen1[1].GetComponent<Collider2D>().enabled = true;
		}
		
		label_heading = seed_labels[current_plant_tapped].transform.GetChild(0).gameObject;
        label_explanation = seed_labels[current_plant_tapped].transform.GetChild(1).gameObject;

        for(int i = 0; i < no_of_labels[current_plant_tapped]; i++) {
            label_heading.transform.GetChild(i).gameObject.SetActive(false);
            label_explanation.transform.GetChild(i).gameObject.SetActive(false);
        }
		
		embryo_label[current_plant_tapped].SetActive(false);
		
		// Reactivates the seed's label children, including the embryo, for its next display.
		for(int i = 0; i < no_of_labels[current_plant_tapped]; i++) {
			details_of_seed[current_plant_tapped].transform.GetChild(i).gameObject.SetActive(true);
		}
		
		// After both plants have been seen, dialogue 4 plays and then switches to next_scene.
		if(seen_plant[0] == 1 && seen_plant[1] == 1) {
			int dialogue_no = 4;
			if(dialogue_bool[dialogue_no] == 0 && !dialogue_playing) {
				dialogue_bool[dialogue_no] = 1;
				dialogue_playing = true;
				StartCoroutine(PlayDialogue(dialogue_no));
			} 
		}
	}
}
