/*
 * Runs a timed, tap-driven cutscene. Coroutine stages show and hide dialogue objects on fixed
 * delays, and this object's own collider is enabled only when a stage is waiting for the player to
 * tap it. Update raycasts each released click while Play_pause.pause_bool is false. The first tap
 * on this object opens scene[0] and schedules bacteria_click, a tap on "Done_next" closes that
 * scene and starts stage 1, and the second tap on this object starts stage 2. flag_tap tells those
 * two taps on the same collider apart. Static flags on Bacteria_activity and Chapter2_main are set
 * here for other scripts to read.
 */
using UnityEngine;
using System.Collections;

public class main_Script : MonoBehaviour 
{
	public GameObject[] red_light_anim;
	public GameObject[] dialogue;
	public GameObject white_board;
	public GameObject [] scene;
	public GameObject shocked;
	public GameObject playPause;

	public GameObject alarm;
	public GameObject help_us_msg;
	/// <summary>
	/// 0 until the first tap on this object, then 1; it sends the same collider hit to different
	/// branches.
	/// </summary>
	int flag_tap;
	void Start () 
	{
		// Off at start so the first tap cannot land until stage 0 re-enables it, 59 s + 54 s = 113
		// s later.
		gameObject.GetComponent<Collider2D> ().enabled = false;

		StartCoroutine (ActivationRoutine (0));
	}
	

	void Update () 
	{
		if (Input.GetMouseButtonUp (0) && Play_pause.pause_bool == false)
		{
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);

			if (hit.collider != null)
			{
				// The hit is matched by collider name, and flag_tap 0 makes this branch run only
				// once.
				if (hit.collider.name == gameObject.GetComponent<Collider2D> ().name && flag_tap == 0)
				{
					flag_tap++;
					dialogue [1].SetActive (false);
					// Disabled so repeated taps do nothing while scene[0] is open; stage 1 turns
					// it back on at its end.
					gameObject.GetComponent<Collider2D> ().enabled = false;
					print ("hello" + hit.collider.name);

					Bacteria_activity.back = false;
					playPause.SetActive (false);
					scene [0].SetActive (true);
					// Bacteria_activity.start_click is raised 2 seconds after scene[0] appears.
					Invoke ("bacteria_click", 2f);
					Chapter2_main.instruction_bool = false;
				}


				else if(hit.collider.name == "Done_next")
				{	
					// The "Done_next" object hides itself and scene[0] and brings back the
					// play/pause control before stage 1 starts.
					scene [0].SetActive (false);
					hit.collider.gameObject.SetActive (false);
					playPause.SetActive (true); 

						dialogue [2].SetActive (true);
					

					print ("hello" + hit.collider.name);
					StartCoroutine (ActivationRoutine (1));

				}


				else if (hit.collider.name == gameObject.GetComponent<Collider2D> ().name && flag_tap == 1)
				{
					// Reached only after stage 1 has re-enabled the collider; flag_tap stays 1,
					// and stage 2 never re-enables the collider.
					gameObject.GetComponent<Collider2D> ().enabled = false;
					dialogue [4].SetActive (false);
					dialogue [5].SetActive (true);
					StartCoroutine (ActivationRoutine (2));
					Chapter2_main.instruction_bool = false;
				}
			}
		}
	}  


	/// <summary>
	/// scene_status picks one of three timed sequences, and any other value does nothing. Stages 0
	/// and 1 end by re-enabling the tap collider, and stage 2 ends by showing help_us_msg.
	/// </summary>
	IEnumerator  ActivationRoutine(int scene_status)
	{
		if (scene_status == 0)
		{
			dialogue [0].SetActive (true);
			yield return new WaitForSeconds (59);
			dialogue [0].SetActive (false);
			dialogue [1].SetActive (true);
			yield return new WaitForSeconds (54);
			gameObject.GetComponent<Collider2D> ().enabled = true;
		}
		else if(scene_status == 1)
		{
			yield return new WaitForSeconds (34f);

			// The red lights and the alarm start together; the alarm is disabled again 2 s later.
			red_light_anim [0].GetComponent<Animator> ().enabled = true;
			red_light_anim [1].GetComponent<Animator> ().enabled = true;
			alarm.GetComponent<AudioSource> ().enabled = true;
			dialogue [2].SetActive (false);
			shocked.SetActive (true);
			yield return new WaitForSeconds (2f);
			// The alarm sounds while the shock shows.
			alarm.GetComponent<AudioSource> ().enabled = false;
			shocked.SetActive(false);
			dialogue [3].SetActive (true);
			yield return new WaitForSeconds (5f);
			dialogue [3].SetActive (false);
			dialogue [4].SetActive (true);
			yield return new WaitForSeconds (4f);
			gameObject.GetComponent<Collider2D> ().enabled = true;

		}
		else if(scene_status == 2)
		{
			// Stage 2 waits 55 s and then 29 s, and stops the red-light animators before the help
			// message appears.
			yield return new WaitForSeconds (55f);
			dialogue [5].SetActive (false);
			dialogue [6].SetActive (true);
			yield return new WaitForSeconds (29f);
			red_light_anim [0].GetComponent<Animator> ().enabled = false;
			red_light_anim [1].GetComponent<Animator> ().enabled = false;
			help_us_msg.SetActive (true);
		}
	}
	/// <summary>
	/// Called only through Invoke by its string name, so renaming it means changing that string
	/// too.
	/// </summary>
	void bacteria_click()
	{
		Bacteria_activity.start_click = true;
		print ("invoke called");
	}
}
