/*
 * Restores maze progress from PlayerPrefs and animates the current track. Awake reads the saved
 * counts, switches on every child of each finished track, and shows the crosses and ticks already
 * earned. Start reveals the current track one child per second and shows the next cross (state 0)
 * or tick (state 1). delay then sets Animation_events_chap2.other_bool and stops all pending
 * invokes.
 */
using UnityEngine;

public class Maze_Anim : MonoBehaviour {

	public GameObject[] red_track,red_cross,green_tick;
	public GameObject[] enemy;
	public int current_state_track,current_state_cross,current_state_gr,i;
	public int state;
	private int tracks_left;

	void Awake(){
		state=PlayerPrefs.GetInt ("state_maze");
		current_state_track = PlayerPrefs.GetInt ("track");
		current_state_cross = PlayerPrefs.GetInt ("cross");
		current_state_gr = PlayerPrefs.GetInt ("tick");
		tracks_left = current_state_track;
		print ("curt track" + tracks_left + current_state_cross+current_state_gr);
		// Finished tracks are walked from last to first. For example, track=2 activates every
		// child of red_track[1], then red_track[0].
		while (tracks_left > 0) {
			print ("in while");
			for (int j = 0; j < red_track [tracks_left-1].transform.childCount; j++) {
				print ("child active");
				red_track [tracks_left-1].transform.GetChild (j).gameObject.SetActive (true);
			}
			tracks_left--;
		}
		if (current_state_cross > 0) {
			for (int j = 0; j < current_state_cross; j++) {
				print ("child active");
				red_cross [j].gameObject.SetActive (true);
			}
		}
		if (current_state_gr > 0) {
			for (int j = 0; j < current_state_gr; j++) {
				print ("child active");
				green_tick [j].gameObject.SetActive (true);
			}
		}
	}
	void Start () {
		print ("start");
		InvokeRepeating ("Red_track_anim", 1f, 1f);

		if (state == 0) {
			print ("red cross");
			// current_state_cross counts the earlier crosses, so this shows the next one. The
			// array must hold that count plus one entries.
			red_cross [current_state_cross].SetActive (true);
		}if (state == 1) {
			green_tick [current_state_gr].SetActive (true);
			Invoke ("delay", 3);
		
		}

	}
	
	// Update is called once per frame
	void Update () {
	}
	void Red_track_anim(){
		// i counts the calls. After the last child, each further call schedules delay again, until
		// the first delay fires and cancels everything.
		if (i < red_track [current_state_track].transform.childCount) {
			red_track [current_state_track].transform.GetChild (i).gameObject.SetActive (true);
		} else {
			Invoke ("delay", 3);
		}
		i++;

	}
	void delay(){
		Animation_events_chap2.other_bool = true;
		// Called without arguments, CancelInvoke stops both the repeating Red_track_anim and any
		// pending delay calls.
		CancelInvoke ();
	}
}
