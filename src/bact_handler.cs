/*
 * Sequences the bacteria lesson with coroutines keyed on the static bact_act_states. Start runs
 * wait(18) in state 0, which swaps the intro panel for act_gameobjects[1] and, 25 s later,
 * disables Bacteria_activity.start_cl and sets start_click. Tapping Done_next sets state 2 and
 * runs wait(24). That call steps through panels 2 to 8 and named children of act_gameobjects[0],
 * then shows this object's activity child and returns to state 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class bact_handler : MonoBehaviour {
	public GameObject[] act_gameobjects;
	public GameObject current;
	public GameObject next;
	public int replay_point;
	/// <summary>
	/// Static, so every instance shares it, and Start resets it to 0. wait reads it only after its
	/// first delay, so the branch taken depends on the value at that moment.
	/// </summary>
	public static int bact_act_states = 0;
	public static bool[] dialgue_play;
	AudioSource[] as1;
	// Use this for initialization
	void Start () {
		bact_act_states = 0;

        StartCoroutine(wait(18.0f));
        


    }

	// Update is called once per frame
	void  Update () {

		if (Input.GetMouseButtonUp(0) && Play_pause.pause_bool == false)                     // pause bool check is for disabling input while game is pausing
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);      // casting mouse ray into the physics system for checking collider objects and returns RaycastHit.
			if (hit.collider != null && hit.collider.name == "assess"){
				current.SetActive (false);
				next.SetActive (true);
			}
            else if (hit.collider != null && hit.collider.name == "Done_next")
            {
                act_gameobjects[1].SetActive(false);
                act_gameobjects[0].SetActive(true);
                // FindChild matches direct children by name, so T.V, mascot and the anim objects
                // must keep these exact names under act_gameobjects[0].
                act_gameobjects[0].transform.FindChild("T.V").gameObject.SetActive(true);
                act_gameobjects[0].transform.FindChild("mascot").gameObject.SetActive(false);
                act_gameobjects[2].SetActive(true);
                bact_act_states = 2;
                // From this tap the state-2 chain takes 24 + 9.8 + 2 + 8.5 + 11 + 15 + 13 + 12.2 +
                // 9.6 + 35 = 140.1 s before act_gameobjects[0] is hidden.
                StartCoroutine(wait(24.0f));
            }
		}

	}

	IEnumerator wait(float sec){
		yield return new WaitForSeconds(sec);
		if (bact_act_states == 0) {
			act_gameobjects [0].SetActive (false);
			replay_point = 1;
			act_gameobjects [1].SetActive (true);
			yield return new WaitForSeconds (25.0f);
			 
			// Reached 18 + 25 = 43 s after Start, and only if the state was still 0 when the first
			// delay ended.
			Bacteria_activity.start_cl.GetComponent<Collider2D> ().enabled = false;
			Bacteria_activity.start_click = true;
			print ("something");
		}else if ( bact_act_states == 2) {
			act_gameobjects [2].SetActive (false);
			act_gameobjects [3].SetActive (true);
			yield return new WaitForSeconds (9.8f);
			act_gameobjects [3].SetActive (false);
			act_gameobjects [4].SetActive (true);
			yield return new WaitForSeconds (2.0f);
			act_gameobjects [0].transform.FindChild ("anim_bact").gameObject.SetActive (true);
			yield return new WaitForSeconds (8.5f);
			act_gameobjects [4].SetActive (false);
			act_gameobjects [5].SetActive (true);
			act_gameobjects [0].transform.FindChild ("anim_bact").gameObject.SetActive (false);
			act_gameobjects [0].transform.FindChild ("anim2_bact").gameObject.SetActive (true);
			yield return new WaitForSeconds (11.0f);
			act_gameobjects [0].transform.FindChild ("T.V").gameObject.SetActive (true);
			act_gameobjects [0].transform.FindChild ("anim2_bact").gameObject.SetActive (false);
			yield return new WaitForSeconds (15.0f);
			act_gameobjects [5].SetActive (false);
			act_gameobjects [6].SetActive (true);
			act_gameobjects [0].transform.FindChild ("anim3_bact").gameObject.SetActive (true);
			yield return new WaitForSeconds (13.0f);
			act_gameobjects [6].SetActive (false);
			act_gameobjects [7].SetActive (true);
			yield return new WaitForSeconds (12.2f);
			act_gameobjects [0].transform.FindChild ("anim3_bact").gameObject.SetActive (false);
			act_gameobjects [7].SetActive (false);
			act_gameobjects [8].SetActive (true);
			yield return new WaitForSeconds (9.6f);
			act_gameobjects[0].transform.FindChild ("T.V2").gameObject.SetActive (true);
			yield return new WaitForSeconds (35.0f);
			act_gameobjects[0].SetActive(false);
			print ("playagain" + PlayerPrefs.GetInt ("play_again"));
			transform.FindChild ("let's have an activity").gameObject.SetActive (true);
			// Back to 0, so a later wait call takes the intro branch again.
			bact_act_states = 0;
		}
	}
}
