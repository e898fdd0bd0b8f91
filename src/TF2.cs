/*
 * Uses the same click handling as Mcq22 but with no masterSound check: Opt2 is correct, while
 * Opt1, Opt3 and Opt4 each cost 0.5 from marks_calc_fungy.q4. A right answer, or a second miss,
 * starts post_score_a. That coroutine sends both creature scores and three question marks in one
 * GET request, then stores the marks in PlayerPrefs whether or not the request failed. It then
 * schedules AddDelay3 and SwitchToSummary.
 */
using Boomlagoon.JSON;
using System.Collections;
using UnityEngine;

/// <summary>
/// Handles clicks on the final question. At the end it posts the scores, then reveals the answer
/// and switches to the end screens.
/// </summary>
public class TF2 : MonoBehaviour {
    public GameObject popup1;
    public GameObject popup2;
    int wrongCount = 0;
	public TextMesh CorrectAnswer;
	public static bool summary1 = false;
	public GameObject exp3;
	public GameObject endScreens;
	public GameObject bgSCREEN;
	public GameObject exp3wrong;
	public GameObject tf;

	/// <summary>
	/// Base address of the score script; post_score_a appends the whole query string to it.
	/// </summary>
	string score33Url = "http://scores.example/score_coa.php?";
	/// <summary>
	/// Cleared when a click is taken; ClickActivate restores it only while fewer than two misses
	/// have been made.
	/// </summary>
	public bool activateClick = true;
	// Use this for initialization
	void Start () {
		exp3.SetActive (false);
		exp3wrong.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
		if (hit.collider != null && hit.collider.gameObject != null) {
			if (Input.GetMouseButtonDown (0) && hit.collider.name == "Opt2" && activateClick) {
				print ("correct");
				activateClick = false;
				McqController2.yesSound.Play ();
				LeanTween.move (popup1, new Vector2 (-796f, -300f), 1f);
				exp3.SetActive (true);
				// post_score_a shows the answer and the summary once the marks are sent.
				StartCoroutine (post_score_a ());

				print ("completed");
			} else if (Input.GetMouseButtonDown (0) && hit.collider.name == "Opt1" && activateClick) {
				print ("wrong");
				// Each wrong click takes 0.5 from q4, this question's mark.
				marks_calc_fungy.q4 = marks_calc_fungy.q4-0.5f;
				wrongCount++;
				activateClick = false;
				McqController2.noSound.Play ();
				LeanTween.move (popup2, new Vector2 (-796f, -300f), 1f);
				LeanTween.move (popup2, new Vector2 (-798f, -1405f), 1f, new object[] { "delay", 3f });
				// Opt1 re-enables clicks after 8 s, while Opt3 and Opt4 wait 5 s.
				Invoke ("ClickActivate", 8f);
				// After the second miss q4 has lost 1.0 in total, and the same upload and reveal
				// path as a right answer follows.
				if (wrongCount == 2) {
					StartCoroutine (post_score_a ());
					McqController2.noSound.Play ();
				}
			} else if (Input.GetMouseButtonDown (0) && hit.collider.name == "Opt3" && activateClick) {
				print ("wrong");
				marks_calc_fungy.q4 = marks_calc_fungy.q4-0.5f;
				wrongCount++;
				activateClick = false;
				McqController2.noSound.Play ();
				LeanTween.move (popup2, new Vector2 (-796f, -300f), 1f);
				LeanTween.move (popup2, new Vector2 (-798f, -1405f), 1f, new object[] { "delay", 3f });
				Invoke ("ClickActivate", 5f);
				if (wrongCount == 2) {
					McqController2.noSound.Play ();
					StartCoroutine (post_score_a ());
				}

			} else if (Input.GetMouseButtonDown (0) && hit.collider.name == "Opt4" && activateClick) {
				print ("wrong");
				marks_calc_fungy.q4 = marks_calc_fungy.q4-0.5f;
				wrongCount++;
				activateClick = false;
				McqController2.noSound.Play ();
				LeanTween.move (popup2, new Vector2 (-796f, -300f), 1f);
				LeanTween.move (popup2, new Vector2 (-798f, -1405f), 1f, new object[] { "delay", 3f });
				Invoke ("ClickActivate", 5f);
				if (wrongCount == 2) {
					McqController2.noSound.Play ();
					StartCoroutine (post_score_a ());
				}

			}
		}
	
	}

	void ClickActivate(){
		activateClick = wrongCount < 2; // after a second miss the answer is shown: no more answers
	}
	void AddDelay3(){
		CorrectAnswer.color = Color.blue;
		CorrectAnswer.fontSize = 50;
	}

	/// <summary>
	/// Hides the question, both explanations and the background, and shows endScreens in their
	/// place.
	/// </summary>
	void SwitchToSummary(){
		exp3wrong.SetActive(false);
		endScreens.SetActive (true);
		tf.SetActive (false);

		exp3.SetActive (false);
		bgSCREEN.SetActive (false);
	}


	IEnumerator post_score_a()
	{
		print ("uploadig"+PlayerPrefs.GetString ("std_id") +"ver"+ HiddenCollider.VertScore + " inv: " + HiddenCollider.InVertScore);
		// q1 and q2 carry the raw counts from HiddenCollider, and q3, q4 and q5 carry
		// marks_calc_fungy.q2, q3 and q4. For example, VertScore 5 and InVertScore 7 give
		// "&q1=5&q2=7". Only the student id and activity name are URL-escaped.
		string post_url = score33Url +"s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) +"&activity=" + WWW.EscapeURL ("Done") +"&q1="+HiddenCollider.VertScore + "&q2=" + HiddenCollider.InVertScore + "&q3=" + marks_calc_fungy.q2 + "&q4=" + marks_calc_fungy.q3 + "&q5=" + marks_calc_fungy.q4;

		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW (post_url);
		// The coroutine resumes once the request finishes, so a slow network pushes back the
		// reveal and the end screens.
		yield return hs_post; // Wait until the download is done

		// A non-null error marks the run offline: offline_level becomes 1, Taa 0, and
		// Data_passing.net_bool false; the success branch sets offline_level 0 and Taa 1 and
		// leaves net_bool alone.
		if (hs_post.error != null) {
			PlayerPrefs.SetInt("offline_level",1);
			print ("There was an error: " + hs_post.error);

			// Both branches store the same five marks; Ta_marks1 takes invert and Ta_marks11 takes
			// vert.
			PlayerPrefs.SetFloat ("Ta_marks1", marks_calc_fungy.invert);
			PlayerPrefs.SetFloat ("Ta_marks11", marks_calc_fungy.vert);
			PlayerPrefs.SetFloat ("Ta_marks2", marks_calc_fungy.q2);
			PlayerPrefs.SetFloat ("Ta_marks3", marks_calc_fungy.q3);
			PlayerPrefs.SetFloat ("Ta_marks4", marks_calc_fungy.q4);
			Data_passing.net_bool = false;
			PlayerPrefs.SetInt ("Taa", 0);
			// Writes PlayerPrefs to disk now instead of at quit.
			PlayerPrefs.Save ();
			// The answer is highlighted 4 s after the reply, and the end screens follow at 8 s.
			Invoke ("AddDelay3", 4f);
			Invoke ("SwitchToSummary", 8f);
		
		} else {
			print ("Scorepost"+hs_post.text);
			PlayerPrefs.SetFloat ("Ta_marks1", marks_calc_fungy.invert);
			PlayerPrefs.SetFloat ("Ta_marks11", marks_calc_fungy.vert);
			PlayerPrefs.SetFloat ("Ta_marks2", marks_calc_fungy.q2);
			PlayerPrefs.SetFloat ("Ta_marks3", marks_calc_fungy.q3);
			PlayerPrefs.SetFloat ("Ta_marks4", marks_calc_fungy.q4);
			PlayerPrefs.SetInt("offline_level",0);
			PlayerPrefs.SetInt ("Taa", 1);
			PlayerPrefs.Save ();
			Invoke ("AddDelay3", 4f);
			Invoke ("SwitchToSummary", 8f);
		}
	}
}
