/*
 * Runs a three-question multiple-choice quiz from Update. A click on a collider tagged "correct"
 * or "incorrect" for the current quest_no records answer, slides that question's talk bubble,
 * blocks further clicks through click_on and starts the timer tim. Later Update passes compare tim
 * against thresholds to show feedback bubbles, highlight the right answer and finally reset the
 * per-question state. Setting q_completed then swaps the visible question object. Marks in
 * Algae_assess_marks[3..5] start at 1 and drop to 0.5 or 0 on wrong answers. After question 3,
 * delay flags all assessments complete and swaps current_assess for next_assess.
 */
using UnityEngine;

public class scqs_proc2 : MonoBehaviour 
{
	public bool q_completed;
	public GameObject[] mcqs;
	/// <summary>
	/// 1-based current question, set to -1 when the wrong-answer path of question 3 ends, which
	/// stops the mcqs swap. It is static, so Start resets it.
	/// </summary>
	public static int quest_no=1;
	public GameObject next_assess;
	public GameObject current_assess;
	public GameObject[] talk_bubels;
	/// <summary>
	/// tim grows only while this is true; a click sets it and the end of each feedback sequence
	/// clears it.
	/// </summary>
	private bool timer_start;
	/// <summary>
	/// Counts wrong clicks on the current question; only question 1 acts on the count, allowing one
	/// retry.
	/// </summary>
	public int mistakes_mcqs;
	private float tim;
	public ParticleSystem stars;
	public GameObject corect_ans1,corect_ans2,corect_ans3;

	/// <summary>
	/// "correct", "incorrect" or empty; while empty, no feedback branch runs.
	/// </summary>
	string answer = string.Empty;

	/// <summary>
	/// False while a feedback sequence plays, so clicks are ignored until the sequence resets it.
	/// </summary>
	bool click_on = true;
	public static int q_nooo = 1;

	// Use this for initialization
	void Start () 
	{
		q_completed = false;
		// Each mark starts full and can only be lowered by the wrong-answer branches.
		Assessment_controller.Algae_assess_marks [3] = 1; 
		Assessment_controller.Algae_assess_marks [4] = 1;
		Assessment_controller.Algae_assess_marks [5] = 1;
		mistakes_mcqs = 0;
		answer = string.Empty;
		quest_no=1;
		print ("nnq:"+mistakes_mcqs);
	}

	/// <summary>
	/// tim advances by Time.deltaTime in the physics step, and Update reads it every frame.
	/// </summary>
	void FixedUpdate()
	{
		if (timer_start) 
		{
			tim += Time.deltaTime;	
		}
	}
	void Update ()
	{
		// quest_no is advanced before q_completed is set, so for quest_no 2 this hides mcqs[1] and
		// shows mcqs[2]. On the correct path of question 3, quest_no stays 3, so this indexes
		// mcqs[3] and needs that element to exist.
		if (q_completed && quest_no!=-1) 
		{
			print ("q:"+quest_no);

			mcqs [quest_no - 1].SetActive (false);
			mcqs [quest_no].SetActive (true);
			q_completed = false;
		}
		// No feedback happens during the first 1.5 s after a click.
		if (tim > 1.5f) 
		{
			if (answer == "correct") 
			{
				if (quest_no == 1) 
				{
					talk_bubels [2].SetActive (true);
					print ("aaa");
					// Bubble 2 stays up until tim passes 15 s; then every per-question field is
					// reset and question 2 becomes current.
					if(tim>15f)
					{
						LeanTween.moveLocalY (talk_bubels [0], talk_bubels [0].transform.localPosition.y - 500f, 0.5f);
						talk_bubels [2].SetActive (false);
						timer_start = false;
						q_completed = true;
						quest_no = 2;
						click_on = true;
						tim = 0;
						mistakes_mcqs = 0;
						answer = string.Empty;
					}
				} 

				else if (quest_no == 2) 
				{
					talk_bubels [7].SetActive (true);
					print ("aaa");
					if(tim>15f)
					{
						LeanTween.moveLocalY (talk_bubels [5], talk_bubels [5].transform.localPosition.y - 500f, 0.5f);
						talk_bubels [7].SetActive (false);
						timer_start = false;
						q_completed = true;
						quest_no = 3;
						click_on = true;
						tim = 0;
						mistakes_mcqs = 0;
						answer = string.Empty;
					}
				} 

				else if (quest_no == 3) 
				{
					talk_bubels [12].SetActive (true);
					print ("aaa");
					if(tim>10f)
					{
						// Keeps quest_no at 3 and hands over to delay after 3 s instead of moving
						// to another question.
						timer_start = false;
						q_completed = true;
						quest_no = 3;
						Invoke ("delay", 3f);
						tim = 0;
						mistakes_mcqs = 0;
						answer = string.Empty;
					}

				} 


			}	

			else if(answer == "incorrect")
			{
				if (quest_no == 1) 
				{
					// A first wrong answer lowers the mark to 0.5. After 3 s the bubble slides
					// back and clicks reopen with answer still "incorrect", so a correct retry
					// then runs the correct branch and keeps the 0.5.
					if (mistakes_mcqs == 1) 
					{
						Assessment_controller.Algae_assess_marks [3] = 0.5f; 
						print (Assessment_controller.Algae_assess_marks [3]+"ffff");
						talk_bubels [4].SetActive (true);

						if (tim > 3f) 
						{
							LeanTween.moveLocalY (talk_bubels [1], talk_bubels [1].transform.localPosition.y - 500f, 0.5f);
							talk_bubels [4].SetActive (false);
							timer_start = false;
							click_on = true;
							tim = 0;
						}
					}
					else if(mistakes_mcqs==2)
					{
						// A second wrong answer sets the mark to 0. Each step fires on every frame
						// inside its window (1–2 s, 3–4 s, 6–7 s), and the question ends after 22
						// s.
						if (tim > 1 && tim < 2) 
						{
							Assessment_controller.Algae_assess_marks [3] = 0.0f; 

							talk_bubels [4].SetActive (true);
							print ("aaa");
						}
						else if (tim > 3 && tim < 4) 
						{
							talk_bubels [4].SetActive (false);
							corect_ans1.GetComponent<TextMesh> ().color = new Color (0, 0, 255, 255);
							LeanTween.moveLocalY (talk_bubels [1], talk_bubels [1].transform.localPosition.y - 500f, 0.5f);
							LeanTween.scale (corect_ans1, new Vector3 (0.5f, 0.5f, 0f), 0.3f);
						}
						else if(tim>=6&& tim<7)
						{
							print ("explanation bubble");
							talk_bubels [3].SetActive (true);
						}
						else if (tim > 22) 
						{
							talk_bubels [3].SetActive (false);
							timer_start = false;
							q_completed = true;
							quest_no = 2;
							click_on = true;
							tim = 0;
							mistakes_mcqs = 0;
							answer = string.Empty;

						}


					}


				} 

				else if (quest_no == 2) 
				{
					// There is no retry on question 2: any wrong answer sets the mark to 0 at
					// once. The bubble shows until 3 s, nothing happens from 3 to 4 s, the bubble
					// moves at 4–5 s, the answer is highlighted with its explanation at 5–6 s, and
					// the quiz advances after 22 s.
					Assessment_controller.Algae_assess_marks [4] = 0.0f; 
					print ("thats wrong" + tim);
					if (tim < 3) 
					{
						talk_bubels [9].SetActive (true);
					} 
					else if (tim >= 4 && tim < 5) 
					{
						talk_bubels [9].SetActive (false);
						LeanTween.moveLocalY (talk_bubels [6], talk_bubels [6].transform.localPosition.y - 500f, 0.5f);
					}
					else if (tim >= 5 && tim < 6) 
					{
						corect_ans2.GetComponent<TextMesh> ().color = new Color (0, 0, 255);
						LeanTween.scale (corect_ans2, new Vector3 (0.5f, 0.5f, 0f), 0.3f);
						LeanTween.moveLocalY (talk_bubels [1], talk_bubels [1].transform.localPosition.y - 500f, 0.5f);
						talk_bubels [8].SetActive (true);
					}

					if (tim > 22) 
					{
						talk_bubels [8].SetActive (false);
						timer_start = false;
						q_completed = true;
						click_on = true;
						tim = 0;
						quest_no = 3;
						mistakes_mcqs = 0;
						answer = string.Empty;
					}
				} 

				else if (quest_no == 3) 
				{
					// Question 3 has the same one-shot penalty. It finishes after 14 s with
					// quest_no -1 and calls delay 3 s later.
					Assessment_controller.Algae_assess_marks [5] = 0.0f; 
					print ("marks3" + Assessment_controller.Algae_assess_marks [5]);
					if (tim > 1.5 && tim < 2) 
					{
						talk_bubels [14].SetActive (true);
					} 
					else if (tim >= 3 && tim < 4) 
					{
						talk_bubels [14].SetActive (false);
						LeanTween.moveLocalY (talk_bubels [11], talk_bubels [11].transform.localPosition.y - 500f, 0.5f);
					}

					else if (tim >= 5 && tim < 6) 
					{
						talk_bubels [13].SetActive (true);
						corect_ans3.GetComponent<TextMesh> ().color = new Color (0, 0, 255);
						LeanTween.scale (corect_ans3, new Vector3 (0.5f, 0.5f, 0f), 0.3f);

					}

					else if (tim > 14) 
					{
						timer_start = false;
						q_completed = true;
						quest_no = -1;
						Invoke ("delay", 3f);
						tim = 0;
						mistakes_mcqs = 0;
						answer = string.Empty;
					}

				}

			}
		}

		// Clicks are taken only when no feedback is running and the game is not paused; a click
		// that hits no tagged collider changes nothing.
		if (Input.GetMouseButtonUp (0)&& click_on && Play_pause.pause_bool == false) 
		{
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);
			if (quest_no == 1) 
			{
				if (hit.collider != null && hit.collider.tag == "correct") 
				{

					timer_start = true;
					// The chosen answer grows by 0.05 on x and y.
					LeanTween.scale (hit.collider.gameObject, new Vector3 (hit.collider.gameObject.transform.localScale.x + 0.05f, hit.collider.gameObject.transform.localScale.y + 0.05f, 1f), 0.5f);
					LeanTween.moveLocalY (talk_bubels [0], talk_bubels [0].transform.localPosition.y + 700f, 0.5f);
					click_on = false;
					answer = "correct";
					print ("correct");
				} 
				else if (hit.collider != null && hit.collider.tag == "incorrect") 
				{
					timer_start = true;
					mistakes_mcqs++;
					LeanTween.moveLocalY (talk_bubels [1], talk_bubels [1].transform.localPosition.y + 500f, 0.5f);

					click_on = false;
					answer = "incorrect";
					print ("incorrect");
				}
			} 


			else if (quest_no == 2) 
			{
				if (hit.collider != null && hit.collider.tag == "correct") 
				{
					timer_start = true;
					LeanTween.scale (hit.collider.gameObject, new Vector3 (hit.collider.gameObject.transform.localScale.x + 0.05f, hit.collider.gameObject.transform.localScale.y + 0.05f, 1f), 0.5f);
					LeanTween.moveLocalY (talk_bubels [5], talk_bubels [5].transform.localPosition.y + 700f, 0.5f);

					click_on = false;
					answer = "correct";
					print ("correct");
				} else if (hit.collider != null && hit.collider.tag == "incorrect") 
				{
					mistakes_mcqs++;
					answer = "incorrect";
					LeanTween.moveLocalY (talk_bubels [6], talk_bubels [6].transform.localPosition.y + 500f, 0.5f);
				
					click_on = false;
					timer_start = true;
					print ("incorrect" + tim);
				}
			}

			else if (quest_no == 3) 
			{
				if (hit.collider != null && hit.collider.tag == "correct") 
				{
					timer_start = true;
					stars.transform.localPosition = hit.collider.transform.position;
					stars.Play ();
					LeanTween.scale (hit.collider.gameObject, new Vector3 (hit.collider.gameObject.transform.localScale.x + 0.05f, hit.collider.gameObject.transform.localScale.y + 0.05f, 1f), 0.5f);
					LeanTween.moveLocalY (talk_bubels [10], talk_bubels [10].transform.localPosition.y + 700f, 0.5f);
					click_on = false;
					answer = "correct";
					print ("correct");
				} 
				else if (hit.collider != null && hit.collider.tag == "incorrect") 
				{
					mistakes_mcqs++;
					answer = "incorrect";
					LeanTween.moveLocalY (talk_bubels [11], talk_bubels [11].transform.localPosition.y + 500f, 0.5f);

					click_on = false;
					timer_start = true;
					print ("incorrect" + tim);
				}
			}
		}
	}
	/// <summary>
	/// Invoked by name after question 3. Unlike the single-step delay in oncoll, it also sets
	/// all_assessment_complete.
	/// </summary>
	void delay()
	{
		print ("delay called");
		Assessment_controller.all_assessment_complete = true;
		next_assess.SetActive (true);
		current_assess.SetActive (false);
		Assessment_controller.algae_index = 1;
		Assessment_controller.assessment_complete = true;
	

	}
}
