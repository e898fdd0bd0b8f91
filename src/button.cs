/*
 * Drives a tile story screen. Start waits 35 s, swaps screens[0] for screens[1], then after 103 s
 * more hides the dialogue and enables the tiles. Tapping a tile plays its sound, fades all tiles
 * out, shows its text with a leaf burst and, 2 s later, spawns a copy of the matching animation.
 * Each tappable object in that copy starts its Animator and lowers the tile's anim_cout; when it
 * reaches zero, delay removes the copy, greys the tile and restores the grid. Once all eight tiles
 * are visited, screens[4] is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Button : MonoBehaviour {

	public GameObject[] tile;
	/// <summary>
	/// Index of the last tile tapped, shared by the tap handlers, Tile_click and delay; -1 before
	/// any tile.
	/// </summary>
	private int tile_number = -1;
	private GameObject test_anim;
	private Animator a;
	/// <summary>
	/// Per tile, how many tappable objects in its story are still untapped; delay counts them back
	/// up once it reaches zero.
	/// </summary>
	public int[] anim_cout;
	public GameObject ins_text;
	public bool back_true = false;
	public GameObject[] screens;
	/// <summary>
	/// Read only by Tile_click when a story starts with nothing left to tap; tile taps and some
	/// object taps write it.
	/// </summary>
	private float time_wait;
	public GameObject[] animation;
	public GameObject[] tile_Text1;
	/// <summary>
	/// Distinct tiles opened, counted once each through first_time; 8 means all were seen.
	/// </summary>
	public int click_counter = 0;
	public ParticleSystem[] leaves;
	public bool[] first_time;
	/// <summary>
	/// True lets Update handle taps; object taps clear it until their delay coroutine ends.
	/// </summary>
	public bool click_pause = false;
	public  GameObject dailogues;
	public GameObject assessm;
	public GameObject cur_act;
	/// <summary>
	/// 0 until the intro in delay has run; afterwards delay handles finished stories instead.
	/// </summary>
	private int screen_state = 0;
	public SpriteRenderer sprite;

	// Use this for initialization
	void Start () {
		click_counter = 0;
		screen_state = 0;
		// screen_state is 0 here, so this run of delay takes the intro path.
		StartCoroutine (delay (35f));
		click_pause = true;
	}

	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0) && Play_pause.pause_bool == false && click_pause == true) {
		
			Vector2 touchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(touchPosition, Vector2.zero);
			if(hit.collider != null)
			{
				if(hit.collider.name == "Next")
				{
					screens[3].SetActive (false);
					screens[2].SetActive(true);
				}
				else if(hit.collider.name == "Next_asses")
				{
					cur_act.SetActive(false);
					assessm.SetActive(true);
				}
				// Object taps share one pattern: start the Animator, hide the particle child,
				// disable the collider so it counts once, lower the tile's count and block input
				// until delay runs; the wait differs per object, e.g. 14 s for Baby.
				if(hit.collider.name == "Baby")
				{
						hit.collider.gameObject.GetComponent<Animator>().enabled=true;
						hit.collider.gameObject.transform.FindChild("particle").gameObject.SetActive(false);
						hit.collider.enabled = false;
						anim_cout[tile_number] --;
						time_wait = 20f;
						click_pause = false;
						StartCoroutine(delay(14f));
				}
				else if(hit.collider.name == "leave")
				{
						hit.collider.gameObject.GetComponent<Animator>().enabled=true;
						hit.collider.gameObject.transform.FindChild("particle").gameObject.SetActive(false);
						click_pause = false;
						time_wait = 15f;
						anim_cout[tile_number] --;
						hit.collider.enabled = false;
						StartCoroutine(delay(17f));
				}
				else if(hit.collider.name== "hen")
				{
						hit.collider.gameObject.GetComponent<Animator>().enabled=true;
						hit.collider.gameObject.transform.FindChild("particle").gameObject.SetActive(false);
						click_pause = false;
						anim_cout[tile_number] --;
						hit.collider.enabled = false;
						StartCoroutine(delay(12f));
				}
				else if(hit.collider.name == "Sunflower")
				{
						hit.collider.gameObject.GetComponent<Animator>().enabled=true;
						hit.collider.gameObject.transform.FindChild("particle").gameObject.SetActive(false);
						click_pause = false;
						anim_cout[tile_number] --;
						hit.collider.enabled = false;
						StartCoroutine(delay(16f));
				}
				else if(hit.collider.name == "cat")
				{
						hit.collider.gameObject.GetComponent<Animator>().enabled=true;
						hit.collider.gameObject.transform.FindChild("particle").gameObject.SetActive(false);
						click_pause = false;
						anim_cout[tile_number] --;
						time_wait = 4f;
						hit.collider.enabled = false;
						StartCoroutine(delay(7f));
				}
				else if(hit.collider.name == "Stimuls")
				{
						hit.collider.gameObject.GetComponent<Animator>().enabled=true;
						hit.collider.gameObject.transform.FindChild("particle").gameObject.SetActive(false);
						click_pause = false;
						anim_cout[tile_number] --;
						time_wait = 3f;
						hit.collider.enabled = false;
						StartCoroutine(delay(19f));
				}

				// Tile names map to indexes 0-7 of tile, animation, tile_Text1 and anim_cout; s
				// sets no time_wait, so the previous value stays.
				if(hit.collider.name == "m")
				{
					tile_number = 0;
					tile[tile_number].GetComponent<AudioSource>().Play();
					Tile_method(tile_number);
					time_wait = 10f;
				}
				else if(hit.collider.name == "r1")
				{
					tile_number = 1;
					tile[tile_number].GetComponent<AudioSource>().Play();
					time_wait = 16f;
					Tile_method(tile_number);
				}
				else if(hit.collider.name == "s")
				{
					tile_number = 2;
					tile[tile_number].GetComponent<AudioSource>().Play();
					Tile_method(tile_number);
				}
				else if(hit.collider.name == "b")
				{
					time_wait = 10f;
					tile_number = 3;
					tile[tile_number].GetComponent<AudioSource>().Play();
					Tile_method(tile_number);
				}
				else if(hit.collider.name == "r")
				{
					time_wait = 15f;
					tile_number = 4;
					tile[tile_number].GetComponent<AudioSource>().Play();
					Tile_method(tile_number);
				}
				else if(hit.collider.name == "e")
				{
					time_wait = 15f;
					tile_number = 5;
					tile[tile_number].GetComponent<AudioSource>().Play();
					Tile_method(tile_number);
				}
				else if(hit.collider.name == "n")
				{
					time_wait = 27f;

					tile_number = 6;
					tile[tile_number].GetComponent<AudioSource>().Play();
					Tile_method(tile_number);
				}
				else if(hit.collider.name == "g")
				{
					time_wait = 1f;
					tile_number = 7;
					tile[tile_number].GetComponent<AudioSource>().Play();
					Tile_method(tile_number);
				}
			}

		}


	}
	/// <summary>
	/// Shared by all tile taps: hides the instruction, counts the tile once, plays the leaf burst
	/// at the tile's text, fades every tile out with colliders off so no other tile can be picked,
	/// shows the text and starts Tile_click.
	/// </summary>
	void Tile_method(int t_num)
	{
		ins_text.SetActive (false);
		// Checked before click_counter rises, so screens[4] hides only on taps after all eight
		// tiles were counted.
		if (click_counter == 8 && Play_pause.pause_bool == false) {
			screens [4].SetActive (false);
		}
		if (first_time [t_num] == false) {
			click_counter++;
			first_time[t_num]=true;
		}
		leaves [0].transform.position = tile_Text1[t_num].transform.position;
		for (int i=0; i<tile.Length; i++) {
			LeanTween.alpha(tile[i],0f,1f);
			tile[i].GetComponent<Collider2D>().enabled = false;
		}

		leaves[0].Play ();
		LeanTween.alpha (tile_Text1[t_num], 1f, 1f);
		LeanTween.scale (tile_Text1[t_num], new Vector3 (0.7f, 0.7f, 1f), 1f);
		StartCoroutine (Tile_click ());

	}
	/// <summary>
	/// Waits 2 s for the text tween, then spawns a copy of the tile's animation at the source
	/// object's position.
	/// </summary>
	IEnumerator Tile_click()
	{
		yield return new WaitForSeconds(2);
		test_anim = Instantiate (animation [tile_number], animation [tile_number].transform.position,Quaternion.identity) as GameObject;
		test_anim.SetActive (true);
		if (anim_cout [tile_number] == 0) {
			StartCoroutine (delay (time_wait));
		}
	}
	/// <summary>
	/// Two roles chosen by screen_state: the first run plays the intro; later runs follow an object
	/// tap and, if it was the tile's last, close the story after any extra wait.
	/// </summary>
	IEnumerator delay(float sec)
	{
		print ("start");
		yield return new WaitForSeconds (sec);

		if (screen_state == 0) {
						screens [0].SetActive (false);
						screens [1].SetActive (true);
						print ("end");
						yield return new WaitForSeconds (103f);
						dailogues.SetActive (false);
						for (int i=0; i<tile.Length; i++) {
							tile [i].GetComponent<Collider2D> ().enabled = true;
						}
						screen_state = 1;
						ins_text.SetActive (true);
				} else {
						// When all taps for the story are done, anim_cout is reset to the
						// story's own count of tappable objects so the tile can be replayed.
						if (anim_cout [tile_number] == 0) {
								// Tiles 4 and 7 also play the copy's audio and show its third
								// child, waiting 20 s and 11 s before closing.
								if (tile_number == 4) {
										print ("anim count111");
										test_anim.GetComponent<AudioSource> ().Play ();
										test_anim.transform.GetChild (2).gameObject.SetActive (true);
										yield return new WaitForSeconds (20f);
										back_true = true;
										// GetComponentsInChildren skips inactive objects by
										// default, so only active tappables in the copy are
										// counted before it is destroyed below.
										Transform[] t1 = test_anim.transform.GetComponentsInChildren<Transform> ();
										foreach (Transform t in t1) {
												if (t.gameObject.name == "hen" || t.gameObject.name == "leave" || t.gameObject.name == "Baby" || t.gameObject.name == "Sunflower" || t.gameObject.name == "cat" || t.gameObject.name == "Stimuls") {
														anim_cout [tile_number] ++;
												}
										}
								} else if (tile_number == 7) {
										print ("anim count111");
										test_anim.GetComponent<AudioSource> ().Play ();
										test_anim.transform.GetChild (2).gameObject.SetActive (true);
										yield return new WaitForSeconds (11f);
										back_true = true;
										Transform[] t1 = test_anim.transform.GetComponentsInChildren<Transform> ();
										foreach (Transform t in t1) {
												if (t.gameObject.name == "hen" || t.gameObject.name == "leave" || t.gameObject.name == "Baby" || t.gameObject.name == "Sunflower" || t.gameObject.name == "cat" || t.gameObject.name == "Stimuls") {
														anim_cout [tile_number] ++;
												}
										}
								} else {
										print ("anim count");
										back_true = true;
										Transform[] t1 = test_anim.transform.GetComponentsInChildren<Transform> ();
										foreach (Transform t in t1) {
												if (t.gameObject.name == "hen" || t.gameObject.name == "leave" || t.gameObject.name == "Baby" || t.gameObject.name == "Sunflower" || t.gameObject.name == "cat" || t.gameObject.name == "Stimuls") {
														anim_cout [tile_number] ++;
												}
										}
								}
						}




						// Input returns after every run that is not the intro, even when taps
						// remain.
						click_pause = true;
						// back_true is set only when the count reached zero, so the grid is
						// restored once per finished story.
						if (back_true) {
								print ("sometwwhing");
								animation [tile_number].SetActive (false);
								Destroy (test_anim);
								// The grey tint marks the tile as visited; the alpha tween below
								// then brings it back to full opacity.
								tile [tile_number].GetComponent<SpriteRenderer> ().color = new Color (0.8f, 0.8f, 0.8f);
								LeanTween.alpha (tile_Text1 [tile_number], 0f, 0.4f);
								LeanTween.scale (tile_Text1 [tile_number], new Vector3 (0.5f, 0.5f, 1f), 0.4f);
						
								for (int i=0; i<tile.Length; i++) {
										LeanTween.alpha (tile [i], 1f, 1f);
										tile [i].GetComponent<Collider2D> ().enabled = true;
								}
								back_true = false;
								ins_text.SetActive (true);
								if (click_counter == 8 && Play_pause.pause_bool == false) {
										screens [4].SetActive (true);
								}
						}
				}
	}

}
