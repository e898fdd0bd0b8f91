/*
 * Plays a timed, narrated scene for the act named "plant": delay runs one of four stages chosen by
 * delay_count, showing and hiding entries of act_dailogues and act_objects by index after fixed
 * waits and LeanTween fades or moves. Update handles clicks only while click_bool is set and the
 * game is not paused, and it sets delay_count, plus indexer for a card, before starting delay.
 * Each stage sets click_bool back to true at its end. indexer carries the chosen card, its panel
 * and its dialogue into stage 2, and indexer[3] with fst_time counts the distinct cards viewed.
 */
using UnityEngine;
using System.Collections;

public class Generic_act_handler : MonoBehaviour {
	public GameObject[] act_dailogues;
	public GameObject[] act_objects;
	public bool[] fst_time;
	public string act_name;
	private Vector3 init_pos;
	public int[] indexer;
	public Sprite[] sprtes;
	/// <summary>
	/// Selects the delay stage: 0 is the intro, 1 follows the sun click, 2 shows a card, and 3
	/// follows Next.
	/// </summary>
	private int delay_count = 0;
	private bool click_bool;
	// Use this for initialization
	void Start () {
		// delay_count is still 0, so this runs the intro; clicks stay closed until it ends about
		// 109.5 s later (56 + 3.5 + 28 + 1 + 21).
		StartCoroutine(delay(56));
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0) && click_bool && !Play_pause.pause_bool){
			RaycastHit2D hit = Physics2D.Raycast( Camera.main.ScreenToWorldPoint( Input.mousePosition ), Vector2.zero ); 
			if(hit.collider!=null){
				print(hit.collider.name);
			}
			if(act_name == "plant"){
				if(hit.collider!=null && hit.collider.name == "sun2"){
					// Disabling the collider keeps the sun from starting stage 1 again.
					hit.collider.enabled =false;
					act_objects[3].GetComponent<Animator>().enabled = true;
					delay_count = 1;
					act_objects[20].SetActive(false);
					StartCoroutine(delay(10));

				}
				else if(hit.collider!=null && hit.collider.name == "non_f1"){
					// Input closes before the stage starts because a second card click would
					// overwrite init_pos and indexer, which the running coroutine reads again
					// after its waits to send the card home.
					click_bool = false;
					// fst_time[n] lets each card add to indexer[3] only on its first view.
					if(!fst_time[0]){
						indexer[3] +=1;
						fst_time[0] = true;
					}
					init_pos = act_objects[7].transform.localPosition;
					delay_count = 2;
					StartCoroutine(delay(1));
					// Card 7 uses panel 12 and dialogue 5; the other cards follow the same pattern
					// with their own indices.
					indexer[0] = 7;
					indexer[1] = 12;
					indexer[2] = 5;
					print("corotijkhjkhne called");
					
					// Hides the other three cards, 8 to 10; the other branches do the same by
					// skipping their own index.
					for(int i = 8 ; i <11; i++){
						print("lean " + act_objects[i].gameObject);
						
						act_objects[i].gameObject.SetActive(false);
					}
				
				
					                         
					
				}else if(hit.collider!=null && hit.collider.name == "f2"){
					click_bool = false;
					if(!fst_time[1]){
						indexer[3] +=1;
						fst_time[1] = true;
					}
					
					init_pos = act_objects[8].transform.localPosition;
					delay_count = 2;
					StartCoroutine(delay(1));
					indexer[0] = 8;
					indexer[1] = 13;
					indexer[2] = 8;
					for(int i = 7; i < 11 ; i++){
						if(i!=8){
						act_objects[i].gameObject.SetActive(false);
						}
					}

				}else if(hit.collider!=null && hit.collider.name == "f1"){
					click_bool = false;
					if(!fst_time[2]){
						indexer[3] +=1;
						fst_time[2] = true;
					}
					init_pos = act_objects[9].transform.localPosition;
					delay_count = 2;
					StartCoroutine(delay(1));
					indexer[0] = 9;
					indexer[1] = 14;
					indexer[2] = 7;
					for(int i = 7; i < 11 ; i++){
						if(i!=9){
						act_objects[i].gameObject.SetActive(false);
						}
					}

				}else if(hit.collider!=null && hit.collider.name == "non_f2"){
					click_bool = false;
					if(!fst_time[3]){
						indexer[3] +=1;
						fst_time[3] = true;
					}
					init_pos = act_objects[10].transform.localPosition;
					delay_count = 2;
					StartCoroutine(delay(1));
					indexer[0] = 10;
					indexer[1] = 15;
					indexer[2] = 6;
					for(int i = 7; i < 11 ; i++){
						if(i!=10){
							act_objects[i].gameObject.SetActive(false);
						}
					}
					

				}else if(hit.collider!=null && hit.collider.name == "Next"){
					act_objects[18].SetActive(false);
					act_objects[17].SetActive(true);
					act_dailogues[9].SetActive(true);
					click_bool = false;
					delay_count = 3;
					StartCoroutine(delay(28));

				}
				else if(hit.collider!=null && hit.collider.name == "Next_asses"){
					
					Application.LoadLevelAsync("Assesment");

				}
			
			
			
			}
			
			
		}
	
	}
	IEnumerator delay(float sec){
		print("ss");
		// Every branch also requires act_name "plant", so with any other name this coroutine does
		// nothing.
		if(act_name == "plant" && delay_count == 0 ){
			yield return new WaitForSeconds(sec);
			act_dailogues[0].SetActive(false);
			act_dailogues[1].SetActive(true);
			yield return new WaitForSeconds(3.5f);
			act_objects[0].SetActive(true);
			act_objects[2].SetActive(false);
			act_objects[1].GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(28);
			
			
			act_objects[4].SetActive(false);

			// These half-second fades finish during the one-second wait below, before the objects
			// are deactivated.
			LeanTween.alpha(act_dailogues[1].transform.GetChild(0).gameObject,0,0.5f);
			LeanTween.alpha(act_dailogues[1].transform.GetChild(1).gameObject,0,0.5f);
			LeanTween.alpha(act_dailogues[1].transform.GetChild(2).gameObject,0,0.5f);

			LeanTween.alpha(act_objects[1],0,0.5f);
			for(int i = 0; i < act_objects[1].transform.childCount ; i++){
				LeanTween.alpha(act_objects[1].transform.GetChild(i).gameObject,0,0.5f);
			}
			LeanTween.alpha(act_objects[0],0,0.5f);



			yield return new WaitForSeconds(1);
			print("print");
			act_dailogues[1].SetActive(false);
			act_objects[0].SetActive(false);
			act_objects[1].SetActive(false);
			act_dailogues[2].SetActive(true);
			act_objects[3].SetActive(true);
			yield return new WaitForSeconds(21);
			act_objects[20].SetActive(true);

			click_bool = true;
			act_dailogues[2].SetActive(false);



		}

		else if(act_name == "plant" && delay_count == 1 ){
			yield return new WaitForSeconds(sec);
			act_dailogues[3].SetActive(true);
			print("dailogues");
			yield return new WaitForSeconds(14);
			act_objects[3].SetActive(false);
			act_dailogues[3].SetActive(false);
			act_objects[6].SetActive(false);
			act_objects[11].SetActive(true);
			act_dailogues[4].SetActive(true);
			// Clicks stayed open for the first 24 s of this stage (10 + 14) and now close for 34 s
			// while dialogue 4 plays.
			click_bool = false;
			yield return new WaitForSeconds(34);
			click_bool = true;
			act_dailogues[4].SetActive(false);
			
		
		}else if(act_name == "plant" && delay_count == 2 ){
			print("corotine called");
			yield return new WaitForSeconds(sec);
			LeanTween.moveLocal(act_objects[indexer[0]].gameObject,new Vector2(-304,-183),1);
			LeanTween.scale(act_objects[indexer[0]].gameObject,new Vector2(1,1),1);
			yield return new WaitForSeconds(2);
			LeanTween.alpha(act_objects[indexer[1]].gameObject,1,0.5f);
			// Only a panel with exactly one child gets its child named New Text shown; other
			// panels are just faded.
			if(act_objects[indexer[1]].gameObject.transform.childCount == 1){
				act_objects[indexer[1]].gameObject.transform.FindChild("New Text").gameObject.SetActive(true);
			}
			yield return new WaitForSeconds(1);
			
			act_dailogues[indexer[2]].SetActive(true);
			// Waits for the length of the dialogue's clip plus 5 s, so a 12 s clip holds for 17 s.
			yield return new WaitForSeconds(act_dailogues[indexer[2]].GetComponent<AudioSource>().clip.length + 5);
			act_dailogues[indexer[2]].SetActive(false);
			if(act_objects[indexer[1]].gameObject.transform.childCount == 1){
				act_objects[indexer[1]].gameObject.transform.FindChild("New Text").gameObject.SetActive(false);
			}
			LeanTween.alpha(act_objects[indexer[1]].gameObject,0,0.5f);
			print(act_objects[indexer[1]].gameObject.transform.childCount);
			yield return new WaitForSeconds(2);
			LeanTween.moveLocal(act_objects[indexer[0]].gameObject,init_pos,1);
			LeanTween.scale(act_objects[indexer[0]].gameObject,new Vector2(0.8f,0.8f),1);
			// The grey tint is not undone here, so viewed cards stay dimmed.
			act_objects[indexer[0]].gameObject.GetComponent<SpriteRenderer>().color = new Color(0.65f,0.65f,0.65f);
			
			yield return new WaitForSeconds(2);
			for(int i = 7 ; i < 11 ; i++){
				if(i != indexer[0]){
					print("alpha_one");
					act_objects[i].gameObject.SetActive(true);
					
					
				}
				
				
			}
			click_bool = true;


			// Object 16 appears only once all four cards have been viewed at least once.
			if(indexer[3] == 4){
				act_objects[16].SetActive(true);
			
			}
			
			
		}
		else if(act_name == "plant" && delay_count == 3 ){
			print("last_co");
			yield return new WaitForSeconds(sec);
			act_objects[19].SetActive(true);
			act_dailogues[9].SetActive(false);
			act_objects[21].SetActive(false);
			click_bool = true;
			



		}


		
		
	}
	
	
	
}
