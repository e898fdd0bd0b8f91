/*
 * Runs a drag-and-drop matching exercise: a press raises a piece, holding drags it, and a release
 * over the drop area with the same array index in drop_coliders swaps the piece for its
 * other_objects counterpart, while any other release sends it home. Wrong drops add to the current
 * slot of Assessment_controller.topic_assess_marks, which delay later turns into a mark out of
 * ten. Dragging and dropping wait on bool_check[0], and sortingOrder 5 is the carried-piece marker
 * that press, hold and release share. Once counter[0] reaches correct_numers, delay hands control
 * to next_assess.
 */
using UnityEngine;
using System.Collections;

public class Drag_drop2 : MonoBehaviour {
	public GameObject[] drag_objects;
	public GameObject[] drop_coliders;
	public GameObject[] other_objects;
	/// <summary>
	/// Static, so every instance shares it; it is set during the release scan and cleared once
	/// acted on.
	/// </summary>
	public static bool collision_check = false;
	public static bool inco_check ;
	public string act_name;
	public Vector3[] start_pos;
	public bool[] bool_check;
	AudioSource[] as1;
	public GameObject current;
	public int current_index;
	public int[] counter;
	public static float score;
	public GameObject next_assess;
	public int correct_numers;
	// Use this for initialization
	void Start () {
		as1 = GetComponents<AudioSource>();

		// One home position per piece, at the same index, used to snap a rejected piece back.
		start_pos = new Vector3[drag_objects.Length];
		for(int i=0;i<drag_objects.Length;i++){
			start_pos[i] = drag_objects[i].transform.position;
		}
		// delay's unfinished branch raises bool_check[0], so input opens after 2 s.
		StartCoroutine(delay(2));
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) && !Play_pause.pause_bool ){
			RaycastHit2D hit = Physics2D.Raycast( Camera.main.ScreenToWorldPoint( Input.mousePosition ), Vector2.zero ); 
			if(hit.collider!=null){
				for (int i=0;i<drag_objects.Length;i++){
					// Pieces are matched by collider name, so each needs a unique name; this press
					// check runs even before bool_check[0] is raised.
					if(hit.collider.name == drag_objects[i].GetComponent<Collider2D>().name){
						current_index = i;
						drag_objects[i].GetComponent<Renderer>().sortingOrder = 5;
					}
					
				}
				
			}
		}
		// The raised piece follows the pointer while the mouse is held.
		if (Input.GetMouseButton(0) && bool_check[0] && drag_objects[current_index].GetComponent<Renderer>().sortingOrder == 5)
			drag_objects[current_index].transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (Input.GetMouseButtonUp(0) && bool_check[0]) {
			RaycastHit2D hit = Physics2D.Raycast( Camera.main.ScreenToWorldPoint( Input.mousePosition ), Vector2.zero ); 

			if(hit.collider!=null)
			{
				// Released over the piece's own drop place counts; over another one is a mistake. Only
				// a piece this press raised (still shown) counts.
				bool carried = drag_objects[current_index].activeSelf && drag_objects[current_index].GetComponent<Renderer>().sortingOrder == 5;
				for (int i = 0; i < drop_coliders.Length; i++)
					if (carried && drop_coliders[i].GetComponent<Collider2D>().OverlapPoint(hit.point)) { if (i == current_index) collision_check = true; else inco_check = true; }
				
				if(collision_check){
					
					other_objects[current_index].SetActive(true);
					drag_objects[current_index].SetActive(false);
					// counter[0] tallies correct placements, and correct_numers is the total that
					// ends the exercise.
					counter[0] +=1;
					as1[0].Play();
					current_index = 0;
					collision_check = false;
					if(correct_numers==counter[0]){
						
						StartCoroutine(delay(2));
						print("complet");
					}
				}
				else{
					drag_objects[current_index].GetComponent<Renderer>().sortingOrder = 4;
					drag_objects[current_index].gameObject.transform.position = start_pos[current_index];
					current_index = 0;
					// The wrong-answer sound plays only when inco_check was raised, and it is
					// cleared so it plays once per wrong drop; each counts one mistake.
					if(inco_check){
						as1[1].Play();
						inco_check = false;
						Assessment_controller.topic_assess_marks[Assessment_controller.index] += 1;
					}
					print("misma" + hit.collider.tag);
					
					
				}
				
				
				
			}
			else{
				drag_objects[current_index].GetComponent<Renderer>().sortingOrder = 4;
				drag_objects[current_index].gameObject.transform.position = start_pos[current_index];
				current_index = 0;
				
			}
			
			
			
		}
		
	}
	
	IEnumerator delay(float sec){
		if(correct_numers==counter[0]){
			// Until now the slot held the mistake tally; it becomes 10 minus half a point per
			// mistake, floored at 0: 3 mistakes give 8.5, while 25 give -2.5 and so 0.
			Assessment_controller.topic_assess_marks [Assessment_controller.index]= 10 - Assessment_controller.topic_assess_marks [Assessment_controller.index]* 0.5f;
			if(Assessment_controller.topic_assess_marks [Assessment_controller.index]<0){
				Assessment_controller.topic_assess_marks [Assessment_controller.index] = 0;
			}
			for(int i = 0 ; i < drag_objects.Length ; i++){
				drag_objects[i].GetComponent<Collider2D>().enabled = false;
				
			}
			yield return new WaitForSeconds(sec);
			// Stops before the last element, which is shown on its own next as the closing
			// display.
			for(int i = 0 ; i < other_objects.Length-1; i++){
				if(other_objects[i].gameObject.name.Contains("man")){
					other_objects[i].SetActive(false);
				}
				
				
			}
			other_objects[other_objects.Length-1].SetActive(true);
			yield return new WaitForSeconds(sec);
				if(next_assess.gameObject.name.Contains("finish")){
					print("somthing in ");
					Marks_upload.activity_done[2] = true;
					print(Assessment_controller.topic_assess_marks[Assessment_controller.index]);
				}

				current.gameObject.SetActive(false);
				next_assess.gameObject.SetActive(true);
				// Advanced only after the mark is written, so the score lands in this exercise's
				// slot.
				Assessment_controller.index += 1;


		}
		else{
			yield return new WaitForSeconds(sec);
			
			for(int i = 0 ; i < other_objects.Length-1; i++){
				other_objects[i].GetComponent<Collider2D>().enabled = true;
				
			}
			
			bool_check[0] = true;
		}
		
	}
	/// <summary>
	/// Sends the current piece home and resets the index a second later.
	/// </summary>
	IEnumerator inco(){
		drag_objects[current_index].gameObject.transform.position = start_pos[current_index];
		print("back");
			yield return new WaitForSeconds(1);
			current_index = 0;
		
	}
}
