/*
 * Runs a plant classification quiz: after an intro dialogue the player taps one of four plants,
 * which zooms in and plays its own dialogue, then answers four two-bar questions. Peas (0) and
 * lemon (3) are judged by the dicot answers, wheat (1) and oat (2) by the monocot ones. Each
 * answer raises options_tapped and, if right, that plant's mark. After four answers initial_screen
 * runs 2 s later to reset for the next plant. On the fourth round post_score_Tm sends the marks,
 * keeping them in PlayerPrefs if the request fails.
 */
using UnityEngine;
using System.Collections;

public class scene3_script : MonoBehaviour {


	public GameObject bg_screen; 
	/// <summary>
	/// Indexed 0 peas, 1 wheat, 2 oat, 3 lemon, matching plant_tapped, marks and the home positions
	/// in initial_screen.
	/// </summary>
	public GameObject[] plants;
	private int plant_tapped;
	public GameObject zoom_bars;
	public GameObject headings;
	public GameObject bars;
	public GameObject plant_name;
	public GameObject dialogues;
	private float dialogue_time;
	private bool dialogue_playing;
	private int options_tapped;
	/// <summary>
	/// One score per plant, from 0 to 4, since each of the four bar pairs can be answered once per
	/// round.
	/// </summary>
	private int[] marks;
	public GameObject next_scene;
	public GameObject current;
	private GameObject dialogue_object;
	public GameObject[] instructions;
	private int rounds_done;
	private string score1Urlm = "http://scores.example/score_monocots.php?";
	void Start () {
		bg_screen.SetActive (true);
		options_tapped = 0;
		marks = new int[4];
		dialogue_playing = true;
		StartCoroutine (PlayDialogue (4));
	
	}
	
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			// A zero-length ray returns the collider under the release point; taps on plants and
			// on bars share this one check, and every branch ignores taps while dialogue_playing
			// is set.
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider != null){
				if(hit.collider.name=="peas" && dialogue_playing==false){
					plant_tapped = 0;
					StartCoroutine (zoom_plant (plant_tapped));
				}
				else if(hit.collider.name=="wheat" && dialogue_playing==false){
					plant_tapped = 1;
					StartCoroutine (zoom_plant (plant_tapped));
				}
				else if(hit.collider.name=="oat" && dialogue_playing==false){
					plant_tapped = 2;
					StartCoroutine (zoom_plant (plant_tapped));
				}
				else if(hit.collider.name=="lemon" && dialogue_playing==false){
					plant_tapped = 3;
					StartCoroutine (zoom_plant (plant_tapped));
				}
				// Runs on every tap, including the one that picked the plant, using the last
				// plant_tapped; the answer methods do nothing for names that are not bars.
				if(plant_tapped==0 || plant_tapped==3){
					dicot(hit);
				} else{
					monocot(hit);  
				}



			}
		}
		// Four answers finish a round; resetting to 0 straight away keeps initial_screen from
		// being scheduled more than once.
		if (options_tapped==4) {
			options_tapped=0;
			if(rounds_done==4){
				current.SetActive(false);
				next_scene.SetActive(true);
			}
			Invoke("initial_screen",2.0f);
		}
	
	}
	/// <summary>
	/// a is the bar shown as correct and b the other bar of the pair: a turns green after 1 s, b
	/// turns black at once, and both colliders are disabled so the pair cannot be answered twice.
	/// </summary>
	private void wrong(int x,int a,int b){
		options_tapped=options_tapped+1;
		dialogues.transform.GetChild (5).gameObject.GetComponent<AudioSource> ().Play ();
		StartCoroutine (change_bar_color (a));
		bars.transform.GetChild(a).gameObject.GetComponent<Collider2D>().enabled=false;
		bars.transform.GetChild(b).gameObject.GetComponent<Collider2D>().enabled=false;
		bars.transform.GetChild(b).GetComponent<Renderer>().material.color=new Color(0,0,0,1);
		print ("sum:" + options_tapped);
		
	}
	/// <summary>
	/// Same bar handling as wrong without the black bar, plus one mark for the current plant; child
	/// 6 of dialogues holds the right-answer sound, child 5 the wrong one.
	/// </summary>
	private void right(int x,int a,int b){
		options_tapped=options_tapped+1;
		marks[plant_tapped]=marks[plant_tapped]+1;
		dialogues.transform.GetChild (6).gameObject.GetComponent<AudioSource> ().Play ();
		StartCoroutine (change_bar_color (a));
		bars.transform.GetChild(a).gameObject.GetComponent<Collider2D>().enabled=false;
		bars.transform.GetChild(b).gameObject.GetComponent<Collider2D>().enabled=false;
		print (plant_tapped + ":" + marks [plant_tapped]);
		
	}
	void monocot(RaycastHit2D hit){
		if(hit.collider.name=="no_of_petals 3"  && dialogue_playing==false){
			print ("yes yes");
			right(0,0,1);
		}
		
		else if(hit.collider.name=="no_of_petals 4&5" && dialogue_playing==false){
			wrong(0,0,1);
			
			
		}
		// Example: for oat, tapping narrow calls right(1,3,2), so marks[2] rises by one and bar 3
		// turns green; tapping broad calls wrong(1,3,2), so bar 3 still turns green and bar 2 goes
		// black.
		if(hit.collider.name=="broad" && dialogue_playing==false){
			wrong (1,3,2);
			
		}
		
		else if(hit.collider.name=="narrow" && dialogue_playing==false){
			right(1,3,2);
			
		}
		if(hit.collider.name=="Network" && dialogue_playing==false){
			wrong (2,4,5);
			
			
		}
		
		else if(hit.collider.name=="parallel" && dialogue_playing==false){
			right(2,4,5);
			
		}
		if(hit.collider.name=="Dicot" && dialogue_playing==false){
			wrong (3,6,7);
			
		}
		
		else if(hit.collider.name=="Monocot" && dialogue_playing==false){
			right(3,6,7);
			
		}
	}
	/// <summary>
	/// Same questions as monocot with each pair's right and wrong answers swapped, so the bar that
	/// turns green is the other one of each pair.
	/// </summary>
	void dicot(RaycastHit2D hit){
		if(hit.collider.name=="no_of_petals 3"  && dialogue_playing==false){
			print ("no no");
			wrong(0,1,0);
			
			
		}
		
		else if(hit.collider.name=="no_of_petals 4&5" && dialogue_playing==false){
			bars.transform.GetChild(0).gameObject.GetComponent<Collider2D>().enabled=false;
			right(0,1,0);
			
		}
		if(hit.collider.name=="broad" && dialogue_playing==false){
			right (1,2,3);
			
		}
		
		else if(hit.collider.name=="narrow" && dialogue_playing==false){
			wrong (1,2,3);
			
			
			
		}
		if(hit.collider.name=="Network" && dialogue_playing==false){
			right (2,5,4);
			
			
		}
		
		else if(hit.collider.name=="parallel" && dialogue_playing==false){
			wrong(2,5,4);
			
			
		}
		if(hit.collider.name=="Dicot" && dialogue_playing==false){
			right (3,7,6);
			
		}
		
		else if(hit.collider.name=="Monocot" && dialogue_playing==false){
			wrong(3,7,6);
			
		}
	}
	/// <summary>
	/// The intro dialogue 4 keeps its AudioSource on its first child, plant dialogues 0 to 3 on
	/// themselves; the wait is clip length plus 1 s, so a 5 s clip holds taps for 6 s.
	/// </summary>
	IEnumerator PlayDialogue(int dialogue_no){
		dialogues.transform.GetChild (dialogue_no).gameObject.SetActive (true);
		if (dialogue_no == 4) {
						dialogue_object = dialogues.transform.GetChild (dialogue_no).gameObject.transform.GetChild (0).gameObject;
				} else {
						dialogue_object = dialogues.transform.GetChild (dialogue_no).gameObject;	
				}
		dialogue_time = dialogue_object.gameObject.GetComponent<AudioSource> ().clip.length;
		yield return new WaitForSeconds (dialogue_time+1); 
		dialogues.transform.GetChild (dialogue_no).gameObject.SetActive (false);
		if (dialogue_no == 4) {
			instructions[0].SetActive(true);
		} else{
			instructions[1].SetActive(true);
		}
		dialogue_playing = false;

	}
	IEnumerator change_bar_color(int i){
		yield return new WaitForSeconds (1);
		bars.transform.GetChild(i).GetComponent<Renderer>().material.color=new Color(0,1,0,1);
		
	}

	/// <summary>
	/// rounds_done counts finished rounds; at 4 the scene moves on, otherwise the tapped plant is put back
	/// and greyed, bars are made white and tappable again, and all plants are shown.
	/// </summary>
	void initial_screen(){
		rounds_done = rounds_done + 1;
		print ("ss" + rounds_done);
		
		// The fourth call comes after the fourth plant, and then the reset is skipped in favour of
		// posting the score.
		if (rounds_done == 4) {
						StartCoroutine (post_score_Tm ());
				} else {
						instructions [0].SetActive (true);
						instructions [1].SetActive (false);
						plant_name.GetComponent<TextMesh> ().text = string.Empty;
						plants [plant_tapped].transform.localScale = new Vector3 (1, 1, 0);
						if (plant_tapped == 0) {
								plants [plant_tapped].transform.localPosition = new Vector3 (-831, -3, 1);
						} else if (plant_tapped == 1) {
								plants [plant_tapped].transform.localPosition = new Vector3 (-284, -3, 1);
						} else if (plant_tapped == 2) {
								plants [plant_tapped].transform.localPosition = new Vector3 (262, -3, 1);
						} else if (plant_tapped == 3) {
								plants [plant_tapped].transform.localPosition = new Vector3 (805, 3, 1);
						}
						plants [plant_tapped].transform.GetChild (0).gameObject.SetActive (false);
						plants [plant_tapped].transform.GetChild (1).gameObject.SetActive (false);
						for (int i=0; i<=7; i=i+1) {
								bars.transform.GetChild (i).GetComponent<Renderer> ().material.color = new Color (1, 1, 1, 1);
						}
						for (int i=0; i<=7; i=i+1) {
								bars.transform.GetChild (i).gameObject.GetComponent<Collider2D> ().enabled = true;
						}

						zoom_bars.transform.GetChild (0).gameObject.SetActive (false);
						zoom_bars.transform.GetChild (1).gameObject.SetActive (false);
						bars.SetActive (false);
						headings.SetActive (false);
						// Grey marks the plant as done; its collider stays disabled from
						// zoom_plant, so each plant can be picked only once and four rounds cover
						// all four plants.
						plants [plant_tapped].GetComponent<Renderer> ().material.color = new Color (0.5f, 0.5f, 0.5f, 1f);
						for (int i=0; i<=3; i=i+1) {
								plants [i].SetActive (true);
						
						}
				}

				
	}
	/// <summary>
	/// The parameter shadows the field with the same value. Hiding the other plants and waiting 1 s
	/// for the 1 s tweens comes before the name, bars and dialogue appear.
	/// </summary>
	IEnumerator zoom_plant(int plant_tapped){
		instructions [0].SetActive (false);
		LeanTween.move (plants [plant_tapped], new Vector3 (-689, -16, 1), 1.0f);
		LeanTween.scale (plants [plant_tapped], new Vector3 (1.5f, 1.5f, 0), 1.0f);

		plants [plant_tapped].transform.GetComponent<Collider2D> ().enabled = false;
		for (int i=0; i<=3; i=i+1) {
			if(i!=plant_tapped){
				plants [i].SetActive (false);
			}
		}
		yield return new WaitForSeconds (1);
		if (plant_tapped == 0) {
			plant_name.GetComponent<TextMesh> ().text = "Peas";
		} else if (plant_tapped == 1) {
			plant_name.GetComponent<TextMesh> ().text = "Maize";
		} else if (plant_tapped == 2) {
			plant_name.GetComponent<TextMesh> ().text = "Oat";
		} else if (plant_tapped == 3) {
			plant_name.GetComponent<TextMesh> ().text = "Lemon";
		} 
		zoom_bars.transform.GetChild (0).gameObject.SetActive (true);
		zoom_bars.transform.GetChild (1).gameObject.SetActive (true);
		
		plants [plant_tapped].transform.GetChild (0).gameObject.SetActive (true);
		plants [plant_tapped].transform.GetChild (1).gameObject.SetActive (true);
		headings.SetActive (true);
		bars.SetActive (true);
		dialogue_playing = true;
		StartCoroutine (PlayDialogue (plant_tapped));
	}   
	IEnumerator post_score_Tm(){
		// Builds a GET query with the escaped student id from PlayerPrefs; marks {3,2,4,1} give
		// ...&q1=3&q2=2&q3=4&q4=1.
		string post_url = score1Urlm + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString("std_id"))+"&activity="+WWW.EscapeURL("Done")+"&q1="+marks[0]+"&q2="+marks[1]+"&q3="+marks[2]+"&q4="+marks[3];
		WWW hs_post = new WWW (post_url);
		
		yield return hs_post; // Wait until the download is done
		
		// On failure the marks are stored under Tm9_marks1 to Tm9_marks4 with Tm9 0 and
		// offline_level 1; on success offline_level is 0 and Tm9 1. Both paths save and then
		// switch to next_scene.
		if (hs_post.error != null) {
			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetInt ("Tm9_marks1", marks [0]);
			PlayerPrefs.SetInt ("Tm9_marks2", marks [1]);
			PlayerPrefs.SetInt ("Tm9_marks3", marks [2]);
			PlayerPrefs.SetInt ("Tm9_marks4", marks [3]);
			PlayerPrefs.SetInt ("Tm9", 0);
			PlayerPrefs.SetInt ("offline_level",1);
			Data_passing.net_bool=false;
			PlayerPrefs.Save();
			print(PlayerPrefs.GetInt("offline_level"));
			gameObject.SetActive (false);
			next_scene.SetActive (true);
			
		}else{
			print ("Scorepost"+hs_post.text);
			PlayerPrefs.SetInt ("offline_level",0);
			PlayerPrefs.SetInt ("Tm9",1);
			PlayerPrefs.Save();
			gameObject.SetActive (false);
			next_scene.SetActive (true);
		}
	}

}
