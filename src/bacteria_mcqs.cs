/*
 * Runs a multiple-choice quiz with timed feedback. It shows the panels in mcqs one at a time and
 * turns a click on an option tagged correct or incorrect into a mark in the shared
 * Assessment_controller.topic_assess_marks array. Update catches the click, locks the panel's
 * options and sets answer; on the next frame it starts correct_ans or incorrect_ans, which play
 * bubble and spoon animations over fixed waits and then advance question. A first wrong pick
 * allows a retry worth 0.5, except on true.false panels; a second wrong pick scores 0 and reveals
 * the answer. When the next panel's name contains finish, code selects which PlayerPrefs progress
 * keys, Chapter2status flag or score upload is written.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bacteria_mcqs : MonoBehaviour
{
	/// <summary>
	/// Option objects whose colliders are switched back on after a question is closed out by wrong
	/// answers; kept apart from the per-panel option children that click handling disables.
	/// </summary>
	public  GameObject[]   mcqs_option;
	/// <summary>
	/// Question panels in play order. Each panel's first child holds the clickable options, each
	/// with a Collider2D tagged correct or incorrect; moving onto a panel whose name contains
	/// finish triggers the end-of-quiz writes.
	/// </summary>
	public	GameObject[]   mcqs;
	/// <summary>
	/// Option last clicked.
	/// </summary>
	public GameObject current;
	/// <summary>
	/// Bubble arrays are indexed by question like mcqs: right after a correct pick, wrong after
	/// each wrong pick, explanation once the answer is revealed.
	/// </summary>
	public  GameObject[]   explanation_buble;
	public  GameObject[]   wrong_buble;
	public  GameObject[]   right_buble;
	/// <summary>
	/// spoon[0] rises 700 units on a correct pick and drops back by the same amount when that
	/// feedback ends; spoon[1] moves to local y -525 on a wrong pick and to -1124 after the wrong
	/// bubble.
	/// </summary>
	public  GameObject[]   spoon;
	public GameObject next_summary;
	private bool timer_start;
	/// <summary>
	/// Static, so it is shared by all instances and survives scene loads; post_score_T3, T4 and T5
	/// set it true once an upload attempt ends, whether or not it succeeded.
	/// </summary>
	public static bool back_bool=false;
	/// <summary>
	/// Wrong picks on the current question, 0 to 2; reset to 0 whenever the quiz moves to the next
	/// panel.
	/// </summary>
	public int count_mistakes;
	/// <summary>
	/// Index into mcqs, the bubble arrays and topic_assess_marks; starts at 0 and only increases.
	/// </summary>
	private int question;
	private float timer;
	/// <summary>
	/// Hand-off from click detection to coroutine launch: correct, incorrect or empty. Clearing it
	/// right after starting a coroutine makes each click start exactly one.
	/// </summary>
	private string answer;
	/// <summary>
	/// Picks the end-of-quiz branch: ch2, a2, ch2_a2 and virus each write their own progress, any
	/// other value flags Marks_upload.activity_done[1]. Also sizes the marks array in Start.
	/// </summary>
	public string code=string.Empty; 
	#region
	/// <summary>
	/// Each ends in a query separator so the post_score coroutines append parameters directly:
	/// scoreUrl serves post_score_T2, scoreUrl2 T3, scoreUrl3 T4, scoreUrl4 T5.
	/// </summary>
	private string scoreUrl="http://scores.example/score_microOrganisms.php?";
	private string scoreUrl2="http://scores.example/score_micro2.php?";
	private string scoreUrl3="http://scores.example/score_micro3.php?";
	private string scoreUrl4="http://scores.example/score_micro4.php?";
	#endregion
	// Use this for initialization
	void Start ()
	{
		// One mark slot per panel for ch2, otherwise one fewer. With four panels and code a2 the
		// array has 3 slots, for questions 0 to 2.
		if(code=="ch2")
		{
			Assessment_controller.topic_assess_marks=new float[mcqs.Length];
		}
		else
		{
			Assessment_controller.topic_assess_marks=new float[mcqs.Length-1];
		}

		// question is still 0, so the first panel shows; its options turn clickable only when
		// delay runs 4 seconds later.
		mcqs [question].SetActive (true);
		Invoke ("delay", 4.0f);
		print ("bact");
	}
	//timer implementations
	void FixedUpdate()
	{
		// Inside FixedUpdate Time.deltaTime returns the fixed step, so timer grows by that step
		// each physics tick.
		if (timer_start) 
		{
			timer += Time.deltaTime;
		}

	}
	// Update is called once per frame
	void Update ()
	{
		{
			//answer output
			if (answer == "correct") {
				// Mark 1 with no mistakes, 0.5 after one wrong try; any other count leaves the
				// value already stored.
				if (count_mistakes == 0) {
					Assessment_controller.topic_assess_marks [question] = 1;
				} else if (count_mistakes == 1) {
					Assessment_controller.topic_assess_marks [question] = 0.5f;
				}
				// Feedback runs in the coroutine; answer is cleared so the next frame does not
				// start it again.
				StartCoroutine (correct_ans ());
				answer = string.Empty;
			} else if (answer == "incorrect") {
				StartCoroutine (incorrect_ans ());
				answer = string.Empty;
			}
			// Checked after the answer test, so a click sets answer here and its coroutine starts
			// on the following frame. Pause blocks new clicks but not a running coroutine.
			if (Input.GetMouseButtonUp (0))
			{
				if (!Play_pause.pause_bool) 
				{
					// A zero-length 2D raycast from the cursor's world point returns the collider
					// under the pointer.
					RaycastHit2D detect = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); 
					if (detect.collider != null && detect.collider.tag == "correct") 
					{
						answer = "correct";
						current = detect.collider.gameObject;
						// Grows the option to 1.2 times its x scale on both axes over 0.8 s.
						LeanTween.scale(current.gameObject,new Vector2(current.gameObject.transform.localScale.x,current.gameObject.transform.localScale.x)*1.2f,0.8f);
						LeanTween.moveLocalY(spoon[0],spoon[0].transform.localPosition.y+700,0.5f);
						// Locks every option of the current panel so no further click counts while
						// feedback plays; incorrect_ans may unlock them for a retry.
						foreach (Transform mc in mcqs[question].transform.GetChild(0)) {
							mc.GetComponent<Collider2D> ().enabled = false;
						}
					} 

					else if(detect.collider!=null && detect.collider.tag=="incorrect"){
						// The new count picks the incorrect_ans path: 1 allows a retry, 2 reveals
						// the answer.
						count_mistakes++;
						answer="incorrect";
						print ("incorrect called");
						current = detect.collider.gameObject;
						// Absolute target, unlike the relative move on a correct pick.
						LeanTween.moveLocalY(spoon[1],-525,0.5f);
						foreach (Transform mc in mcqs[question].transform.GetChild(0)) {
							mc.GetComponent<Collider2D> ().enabled = false;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Feedback after a correct pick: 1.5 s, right bubble, 10 s, then the spoon returns and the
	/// panel hides. If a later panel exists it becomes current with mistakes reset; if that panel
	/// is the finish panel, the code branch writes progress. On the last panel nothing further
	/// happens.
	/// </summary>
	IEnumerator correct_ans()
	{

				yield return new WaitForSeconds (1.5f);
				right_buble [question].SetActive (true);
				yield return new WaitForSeconds (10);
				LeanTween.moveLocalY (spoon [0], spoon [0].transform.localPosition.y - 700, 0.5f);
				mcqs [question].SetActive (false);
				if (question < mcqs.Length - 1) {
					question++;
					count_mistakes = 0;
					mcqs [question].SetActive (true);
					print ("ac" + mcqs [question].name);
					if (mcqs [question].gameObject.name.Contains ("finish")) {
						print ("finish");
					// Logs marks 0 to 2, so the marks array needs at least three slots here;
					// start_bool is cleared on each pass.
					for(int i=0;i<3;i++)
						{
							print("asses complete"+i+Assessment_controller.topic_assess_marks[i]);
							Data_passing.start_bool=false;
						}
						if(code=="ch2"){

						// ch2 writes its maze keys and saves, then writes ch2_curent_topic and
						// saves again before the reload.
						PlayerPrefs.SetInt ("state_maze", 1);
						PlayerPrefs.SetInt ("track", 2);
						PlayerPrefs.SetInt ("cross", 0);
						PlayerPrefs.SetInt ("tick", 0);
						PlayerPrefs.Save ();
						print ("loaded level");
						PlayerPrefs.SetInt ("ch2_curent_topic", 10);
						PlayerPrefs.Save ();

						Chapter2status.topic1 = true;
						// Reloads the current scene by index, restarting the quiz from question 0.
						Application.LoadLevel (Application.loadedLevel);
						}
						else if(code=="a2"){
						PlayerPrefs.SetInt ("state_maze", 1);
						PlayerPrefs.SetInt ("track", 5);
						PlayerPrefs.SetInt ("cross", 2);
						PlayerPrefs.SetInt ("tick", 1);
						PlayerPrefs.Save ();
						Chapter2status.topic2 = true;
						PlayerPrefs.SetInt ("ch2_curent_topic", 18);
						PlayerPrefs.Save ();
						}
						 else if(code=="ch2_a2"){
						PlayerPrefs.SetInt ("ch2_curent_topic", 25);
						PlayerPrefs.Save ();
						PlayerPrefs.SetInt ("state_maze", 1);
						PlayerPrefs.SetInt ("track", 7);
						PlayerPrefs.SetInt ("cross", 3);
						PlayerPrefs.SetInt ("tick", 2);
						PlayerPrefs.Save ();
						 print("fungy call");
						Chapter2status.topic3 = true;
						 }
						else if(code=="virus"){
						// Writes ch2_current_level_name, then starts the upload; topic4 is set at
						// once because StartCoroutine returns without waiting for the request.
						PlayerPrefs.SetInt("ch2_current_level_name",30);
						PlayerPrefs.Save();
						StartCoroutine(post_score_T5());
						Chapter2status.topic4=true;
						}
						else
						{
						// Any other code only flags activity 1 in Marks_upload.
						Marks_upload.activity_done[1]=true;
					}
					}
				}
	}
	/// <summary>
	/// Feedback after a wrong pick, branching on count_mistakes when it starts. On an ordinary
	/// panel: first miss gives a retry at 0.5, a correct retry keeps 0.5 via Update, a second miss
	/// runs the count 2 block and scores 0.
	/// </summary>
	IEnumerator incorrect_ans()
	{
        if (count_mistakes == 1)
        {
                // Wrong bubble after 1 s; 3 s later the options are unlocked for the retry.
                yield return new WaitForSeconds(1.0f);
                wrong_buble[question].SetActive(true);
                yield return new WaitForSeconds(3);
                foreach (Transform mc in mcqs[question].transform.GetChild(0))
                {
                    mc.GetComponent<Collider2D>().enabled = true;
                }
                // Provisional mark for the retry; a second miss overwrites it with 0.
                Assessment_controller.topic_assess_marks[question] = 0.5f;
                wrong_buble[question].SetActive(false);
                LeanTween.moveLocalY(spoon[1], -1124, 0.5f);
                // true.false panels get no retry: options are locked again, the correct one is
                // revealed and the question closes.
                if (mcqs[question].tag == "true.false")
                {
                    Assessment_controller.topic_assess_marks[question] = 1;
                    foreach (Transform mc in mcqs[question].transform.GetChild(0))
                    {
                        
                        mc.GetComponent<Collider2D>().enabled = false;
                    }
                    for (int i = 0; i < mcqs_option.Length; i++)
                    {
                        mcqs_option[i].GetComponent<Collider2D>().enabled = true;
                    }
                    yield return new WaitForSeconds(1.5f);
                    foreach (Transform mc in mcqs[question].transform.GetChild(0))
                    {
                        if (mc.GetComponent<Collider2D>().tag == "correct")
                        {
                            // Colors the correct option's text blue and scales it like a correct
                            // pick.
                            mc.GetComponent<TextMesh>().color = new Color(0, 0, 255, 255);
                            LeanTween.scale(mc.gameObject, new Vector2(mc.gameObject.transform.localScale.x, mc.gameObject.transform.localScale.x) * 1.2f, 0.8f);

                        }
                    }
                    // Final mark for a missed true.false panel is 0, replacing the values written
                    // earlier in this branch.
                    Assessment_controller.topic_assess_marks[question] = 0;

                    explanation_buble[question].SetActive(true);
                    yield return new WaitForSeconds(10);
                    // Reset before advancing, which also keeps the count_mistakes == 2 block below
                    // from running in this call.
                    count_mistakes = 0;
                    mcqs[question].SetActive(false);
                    if (question < mcqs.Length - 1)
                    {
                        question++;
                        mcqs[question].SetActive(true);
                        if (mcqs[question].gameObject.name.Contains("finish"))
                        {
                            print("finish");
                            for (int i = 0; i < 3; i++)
                            {
                                print("asses complete" + i + Assessment_controller.topic_assess_marks[i]);
                                Data_passing.start_bool = false;
                            }
                            // Mirrors correct_ans, except ch2 loads unit_screen and writes no
                            // topic key, a2 saves once after all keys, and virus writes no level
                            // key.
                            if (code == "ch2")
                        {




                            PlayerPrefs.SetInt("state_maze", 1);
                            PlayerPrefs.SetInt("track", 2);
                            PlayerPrefs.SetInt("cross", 0);
                            PlayerPrefs.SetInt("tick", 0);
                            PlayerPrefs.Save();


                            Chapter2status.topic1 = true;
                            Application.LoadLevel("unit_screen");

                        }
                        else if (code == "a2")
                        {
                            PlayerPrefs.SetInt("state_maze", 1);
                            PlayerPrefs.SetInt("track", 5);
                            PlayerPrefs.SetInt("cross", 2);
                            PlayerPrefs.SetInt("tick", 1);
                            PlayerPrefs.SetInt("ch2_curent_topic", 18);
                            PlayerPrefs.Save();
                            Chapter2status.topic2 = true;
                        }
                        else if (code == "ch2_a2")
                        {
                            PlayerPrefs.SetInt("ch2_curent_topic", 25);
                            PlayerPrefs.SetInt("state_maze", 1);
                            PlayerPrefs.SetInt("track", 7);
                            PlayerPrefs.SetInt("cross", 3);
                            PlayerPrefs.SetInt("tick", 2);
                            PlayerPrefs.Save();
                            print("fungy call");
                            Chapter2status.topic3 = true;
                        }
                        else if (code == "virus")
                        {
                            StartCoroutine(post_score_T5());
                            Chapter2status.topic4 = true;
                        }
                        else
                        {
                            // This branch logs marks 0 to 2 a second time.
                            Marks_upload.activity_done[1] = true;
                            for (int i = 0; i < 3; i++)
                            {
                                print("asses complete" + i + Assessment_controller.topic_assess_marks[i]);
                                Data_passing.start_bool = false;
                            }
                        }
                    }
                }
            }    
        }

        // Second miss on the same panel: no retry, mark 0 set at once.
        if (count_mistakes == 2)
        {
            print("mis2");
            Assessment_controller.topic_assess_marks[question] = 0;
            yield return new WaitForSeconds(1.0f);
            wrong_buble[question].SetActive(true);
            yield return new WaitForSeconds(3);
            wrong_buble[question].SetActive(false);
            LeanTween.moveLocalY(spoon[1], -1124, 0.5f);
           
            yield return new WaitForSeconds(1.5f);
            // Reveals the correct option before the explanation bubble.
            foreach (Transform mc in mcqs[question].transform.GetChild(0))
            {
                if (mc.GetComponent<Collider2D>().tag == "correct")
                {
                    mc.GetComponent<TextMesh>().color = new Color(0, 0, 255, 255);
                    LeanTween.scale(mc.gameObject, new Vector2(mc.gameObject.transform.localScale.x, mc.gameObject.transform.localScale.x) * 1.2f, 0.8f);

                }
            }
            explanation_buble[question].SetActive(true);
            yield return new WaitForSeconds(10);
            // After the explanation's 10 s, mcqs_option colliders are switched on; the panel's own
            // options stay locked.
            for (int i = 0; i < mcqs_option.Length; i++)
            {
                mcqs_option[i].GetComponent<Collider2D>().enabled = true;
            }
            count_mistakes = 0;
            mcqs[question].SetActive(false);
            if (question < mcqs.Length - 1)
            {
                question++;
                mcqs[question].SetActive(true);
                if (mcqs[question].gameObject.name.Contains("finish"))
                {
                    print("finish");
                    for (int i = 0; i < 3; i++)
                    {
                        print("asses complete" + i + Assessment_controller.topic_assess_marks[i]);
                        Data_passing.start_bool = false;
                    }
                    // Same finish writes as the true.false path above.
                    if (code == "ch2")
                    {
                        PlayerPrefs.SetInt("state_maze", 1);
                        PlayerPrefs.SetInt("track", 2);
                        PlayerPrefs.SetInt("cross", 0);
                        PlayerPrefs.SetInt("tick", 0);
                        PlayerPrefs.Save();
                        Chapter2status.topic1 = true;
                        Application.LoadLevel("unit_screen");
                    }
                    else if (code == "a2")
                    {
                        PlayerPrefs.SetInt("state_maze", 1);
                        PlayerPrefs.SetInt("track", 5);
                        PlayerPrefs.SetInt("cross", 2);
                        PlayerPrefs.SetInt("tick", 1);
                        PlayerPrefs.SetInt("ch2_curent_topic", 18);
                        PlayerPrefs.Save();
                        Chapter2status.topic2 = true;
                        print("chap2");
                    }
                        else if (code == "ch2_a2")
                        {
                            PlayerPrefs.SetInt("ch2_curent_topic", 25);
                            PlayerPrefs.SetInt("state_maze", 1);
                            PlayerPrefs.SetInt("track", 7);
                            PlayerPrefs.SetInt("cross", 3);
                            PlayerPrefs.SetInt("tick", 2);
                            PlayerPrefs.Save();
                            print("fungy call2");
                            Chapter2status.topic3 = true;
                        }
                        else if (code == "virus")
                        {
                            StartCoroutine(post_score_T5());
                            Chapter2status.topic4 = true;
                        }
                        else
                        {
                            Marks_upload.activity_done[1] = true;
                            for (int i = 0; i < 3; i++)
                            {
                                print("asses complete" + i + Assessment_controller.topic_assess_marks[i]);
                                Data_passing.start_bool = false;
                            }
                        }
                }
            }
        }
    }
	/// <summary>
	/// Invoked once, 4 s after Start; unlocks only the first panel's options.
	/// </summary>
	void delay()
	{
		foreach (Transform mc in mcqs[0].transform.GetChild(0)) {
			mc.GetComponent<Collider2D> ().enabled = true;
		}
	}

	/// <summary>
	/// Sends marks as a GET query: escaped std_id, activity Done, q1 the overall score_assess, q2
	/// to q4 marks 0 to 2. Both outcomes store the same values under T1_ch2 keys and load
	/// unit_screen; only the flags differ.
	/// </summary>
	private IEnumerator post_score_T2()
	{
		print ("marks id" + Assessment_controller.score_assess);
		string post_url = scoreUrl + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL("Done") + "&q1=" +Assessment_controller.score_assess+"&q2="+Assessment_controller.topic_assess_marks[0]+"&q3="+Assessment_controller.topic_assess_marks[1]+"&q4="+Assessment_controller.topic_assess_marks[2];	
		print("marks id"+Assessment_controller.score_assess + "&q2"+Assessment_controller.topic_assess_marks[0] + "&q3"+Assessment_controller.topic_assess_marks[1] + "&q4"+Assessment_controller.topic_assess_marks[2]);
		WWW hs_post = new WWW(post_url);
		// Yielding the WWW suspends until the request ends; a non-null error marks failure.
		yield return hs_post;
		if (hs_post.error != null)
		{

			print ("There was an error: " + hs_post.error);
			// Failure keeps marks locally with T1_ch2 = 0, offline_level = 1 and net_bool false.
			PlayerPrefs.SetFloat ("T1_ch2marks1",Assessment_controller.score_assess);
			PlayerPrefs.SetFloat ("T1_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T1_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T1_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetInt("T1_ch2",0);
			PlayerPrefs.SetInt ("offline_level", 1);
			Data_passing.net_bool=false;
			PlayerPrefs.Save ();
			print (PlayerPrefs.GetInt ("offline_level"));
			Application.LoadLevel ("unit_screen");
		}

		else
		{

			print ("Scorepost" + hs_post.text);
			PlayerPrefs.SetFloat ("T1_ch2marks1",Assessment_controller.score_assess);
			PlayerPrefs.SetFloat ("T1_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T1_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T1_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			// Success sets offline_level 0 and T1_ch2 1.
			PlayerPrefs.SetInt ("offline_level", 0);
			PlayerPrefs.SetInt("T1_ch2",1);
			PlayerPrefs.Save ();
			Application.LoadLevel ("unit_screen");
		}
	}
	/// <summary>
	/// Same pattern with scoreUrl2 and T2_ch2 keys, but no scene load; it sets back_bool instead.
	/// </summary>
	private IEnumerator post_score_T3()
	{
		print ("marks id" + Assessment_controller.score_assess);
		// q1 to q3 carry marks 0 to 2; score_assess appears only in the log line.
		string post_url = scoreUrl2 + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL("Done") + "&q1=" +Assessment_controller.topic_assess_marks[0]+"&q2="+Assessment_controller.topic_assess_marks[1]+"&q3="+Assessment_controller.topic_assess_marks[2];	
		print("marks id"+Assessment_controller.score_assess + "&q2"+Assessment_controller.topic_assess_marks[0] + "&q3"+Assessment_controller.topic_assess_marks[1] + "&q4"+Assessment_controller.topic_assess_marks[2]);
		WWW hs_post = new WWW(post_url);
		yield return hs_post;
		if (hs_post.error != null)
		{

			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetFloat ("T2_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T2_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T2_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetInt("T2_ch2",0);
			PlayerPrefs.SetInt ("offline_level", 1);
			Data_passing.net_bool=false;
			PlayerPrefs.Save ();
			back_bool=true;
			print (PlayerPrefs.GetInt ("offline_level"));
		}

		else
		{

			print ("Scorepost" + hs_post.text);
			PlayerPrefs.SetFloat ("T2_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T2_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T2_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetInt ("offline_level", 0);
			PlayerPrefs.SetInt("T2_ch2",1);
			back_bool=true;
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Same as post_score_T3 with scoreUrl3 and T3_ch2 keys.
	/// </summary>
	private IEnumerator post_score_T4()
	{
		print ("fungy call");
		print ("marks id" + Assessment_controller.score_assess);
		string post_url = scoreUrl3 + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL("Done") + "&q1=" +Assessment_controller.topic_assess_marks[0]+"&q2="+Assessment_controller.topic_assess_marks[1]+"&q3="+Assessment_controller.topic_assess_marks[2];	
		print("marks id"+Assessment_controller.score_assess + "&q2"+Assessment_controller.topic_assess_marks[0] + "&q3"+Assessment_controller.topic_assess_marks[1] + "&q4"+Assessment_controller.topic_assess_marks[2]);
		WWW hs_post = new WWW(post_url);
		yield return hs_post;
		if (hs_post.error != null)
		{

			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetFloat ("T3_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T3_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T3_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetInt("T3_ch2",0);
			PlayerPrefs.SetInt ("offline_level", 1);
			Data_passing.net_bool=false;
			PlayerPrefs.Save ();
			print (PlayerPrefs.GetInt ("offline_level"));
			back_bool=true;
			print ("back"+back_bool);
		}

		else
		{

			print ("Scorepost" + hs_post.text);
			PlayerPrefs.SetFloat ("T3_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T3_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T3_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetInt ("offline_level", 0);
			PlayerPrefs.SetInt("T3_ch2",1);
			PlayerPrefs.Save ();
			back_bool=true;
			print ("back"+back_bool);
		}
	}
	/// <summary>
	/// Same as post_score_T3 with scoreUrl4 and T4_ch2 keys; started from the virus branch at quiz
	/// end.
	/// </summary>
	private IEnumerator post_score_T5()
	{
		print ("marks id" + Assessment_controller.score_assess);
		string post_url = scoreUrl4 + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL("Done") + "&q1=" +Assessment_controller.topic_assess_marks[0]+"&q2="+Assessment_controller.topic_assess_marks[1]+"&q3="+Assessment_controller.topic_assess_marks[2];	
		print("marks id"+Assessment_controller.score_assess + "&q2"+Assessment_controller.topic_assess_marks[0] + "&q3"+Assessment_controller.topic_assess_marks[1] + "&q4"+Assessment_controller.topic_assess_marks[2]);
		WWW hs_post = new WWW(post_url);
		yield return hs_post;
		if (hs_post.error != null)
		{

			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetFloat ("T4_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T4_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T4_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			// T4_ch2 = 0 with offline_level 1 records that these stored marks did not reach the
			// server.
			PlayerPrefs.SetInt("T4_ch2",0);
			PlayerPrefs.SetInt ("offline_level", 1);
			Data_passing.net_bool=false;
			PlayerPrefs.Save ();
			print (PlayerPrefs.GetInt ("offline_level"));
			back_bool=true;
		}

		else
		{

			print ("Scorepost" + hs_post.text);
			PlayerPrefs.SetFloat ("T4_ch2marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T4_ch2marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T4_ch2marks4",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetInt ("offline_level", 0);
			// T4_ch2 = 1 records a successful upload of the stored marks.
			PlayerPrefs.SetInt("T4_ch2",1);
			PlayerPrefs.Save ();
			back_bool=true;
		}
	}
}
