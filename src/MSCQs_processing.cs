/*
 * Runs one multiple-choice question whose answers are clickable objects: OnMouseUp grades a click
 * by the object's tag, starts a timer and slides in a feedback panel, and Update plays a timed
 * feedback sequence before handing over to next_assess. The score goes into
 * Assessment_controller.Algae_assess_marks[2]: 1 for a first-try answer, 0.5 after one mistake, 0
 * after two. The static click_on flag is shared by every instance, so one click locks all answers
 * until the sequence ends.
 */
using UnityEngine;
using System.Collections;

public class MSCQs_processing : MonoBehaviour {

	public GameObject mcqs1;
	private string answer = string.Empty;
	public static int Q_no=1;

	/// <summary>
	/// Advanced in FixedUpdate, where Time.deltaTime gives the fixed step; Update reads it to step
	/// through the feedback.
	/// </summary>
	private float timer;
	private bool timer_start;
	public static bool click_on = true;

	public GameObject next_assess;
	public GameObject current_assess;
	public GameObject[]  res;
	public GameObject corect_ans;
	public ParticleSystem stars;
	void Start () {
		scqs_proc2.quest_no = 1;
		Assessment_controller.Algae_assess_marks[2] = 1f;
		Assessment_controller.mistakes_count = 0;
		answer = string.Empty;
		StartCoroutine (start_wait());
	}
	void FixedUpdate()
	{
		if (timer_start){
			
			timer = timer + Time.deltaTime;
			}


	}
	void Update () {

		// Nothing happens before 1.5 s, so the 1.0 to 2.0 s window below effectively opens at 1.5.
		if (timer > 1.5f)
		{

			if (answer == "correct") {
				res[3].SetActive(true);
				stars.Play ();
				// After 10 s the result panel slides back down by the 700 it rose on the click.
				if (timer > 10f) {
					LeanTween.moveLocalY (res [0], res [0].transform.localPosition.y - 700f, 0.5f);
					res [3].SetActive (false);
					res [4].SetActive (false);

					timer_start = false;
					next_assess.SetActive (true);
					current_assess.SetActive (false);
					click_on = true;
					timer = 0.0f;
				}
			} else if (answer == "incorrect") {
				
				print (("incorect"));

				if (Assessment_controller.mistakes_count == 1) {
					res [6].SetActive (true);
					if (timer > 3.0f) {
						res [6].SetActive (false);

							LeanTween.moveLocalY (res [5], res [5].transform.localPosition.y - 500f, 0.5f);

							timer_start = false;
							click_on = true;
						// With timer at 0 and timer_start off, Update stays below the 1.5 s gate,
						// so the question waits for another click.
						timer = 0.0f;
					}
					Assessment_controller.Algae_assess_marks[2] = 0.5f;
				} else if (Assessment_controller.mistakes_count == 2) {
					
					Assessment_controller.Algae_assess_marks[2] = 0f;
					// Second mistake: feedback at 1.5 to 2 s; at 3 to 4 s the panel slides away
					// and the correct answer is enlarged, the res[6] check making this run once;
					// res[4] at 5 to 6 s; after 16 s the next assessment.
					if (timer > 1.0f && timer < 2.0f) {
						res [6].SetActive (true);

					} else if (timer >= 3.0f && timer < 4.0f && res [6].activeSelf) {
						stars.Play ();
							LeanTween.moveLocalY (res [5], res [5].transform.localPosition.y - 500f, 0.5f);
						LeanTween.scale (corect_ans, new Vector3(0.4f,0.4f,0f), 0.3f);
					
						res [6].SetActive (false);
					} else if (timer >= 5.0f && timer < 6.0f) {
						res [4].SetActive (true);
					} else if (timer > 16.0f) {
						res [4].SetActive (false);
						print ("mcqs");
						next_assess.SetActive (true);
						current_assess.SetActive (false);

						Assessment_controller.mistakes_count = 0;

						timer_start = false;
						click_on = true;
						mcqs1.SetActive (false);
						timer = 0.0f;

					}

			}

	}
	}
	}
	void OnMouseUp()
    {
		if (click_on) {
			print (answer);
			print (gameObject.tag);


			if (Q_no == 1) {
				// Only the pond tag is correct and only in1 counts as a mistake; other tags do
				// nothing.
				if (gameObject.tag == "pond") {
					click_on = false;
					LeanTween.scale (gameObject, new Vector3 (gameObject.transform.localScale.x + 0.05f, gameObject.transform.localScale.y + 0.05f, 0f), 0.3f);
					stars.Play ();
					timer_start = true;
					LeanTween.moveLocalY (res [0], res [0].transform.localPosition.y + 700f, 0.5f);
			
					answer = "correct";
					print ("correct");
					scqs_proc2.quest_no = 1;
				} else if (gameObject.tag == "in1") {
					click_on = false;
					Assessment_controller.mistakes_count++;
					print ("incorrect anwsw");
					 timer_start = true;
					LeanTween.moveLocalY (res [5], res[5].transform.localPosition.y + 500f, 0.5f);
						scqs_proc2.quest_no = 1;
					answer = "incorrect";
				}
			}
		}

	}
	/// <summary>
	/// Clicks need the colliders, which this enables on this object and res[7] after 5 seconds.
	/// </summary>
	IEnumerator start_wait()
	{
		yield return new WaitForSeconds(5f);
		GetComponent<Collider2D>().enabled = true;
		res [7].GetComponent<Collider2D>().enabled = true;

	}
}
