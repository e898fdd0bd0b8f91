/*
 * Handles a four-option question by mouse. Each frame a 2D raycast finds the collider under the
 * pointer. A click counts only while McqController2.masterSound is silent and activateClick is
 * true. M2L4 is correct; M2L2, M2L3 and M2L5 each cost 0.5 from marks_calc_fungy.q3. A right
 * answer, or a second wrong one, leads eight seconds later to SecondMcq, which raises the static
 * TrueFalse flag for what follows.
 */
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mcq22 : MonoBehaviour {
    public GameObject popup1;
    public GameObject popup2;
    int wrongCount=0;
	/// <summary>
	/// Static and false at start; only SecondMcq sets it.
	/// </summary>
	public static bool TrueFalse = false;
	public GameObject exp2;
	public GameObject exp2wrong;
	public TextMesh CorrectAnswer;

	/// <summary>
	/// Cleared on each accepted click so one click is handled at a time; ClickActivate restores it
	/// 8 s after a wrong answer, while a right answer leaves it cleared.
	/// </summary>
	public bool activateClick = true;

	// Use this for initialization
	void Start () {
		exp2.SetActive (false);
		exp2wrong.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
		if (hit.collider != null && hit.collider.gameObject != null && !McqController2.masterSound.isPlaying) {
			if (Input.GetMouseButtonDown (0) && hit.collider.name == "M2L4" && activateClick) {
				print ("correctaaa");
				activateClick = false;
				McqController2.yesSound.Play ();
				// Slides the right-answer popup into view in one second.
				LeanTween.move (popup1, new Vector2 (-796f, -300f), 1f);
				exp2.SetActive (true);
				Invoke ("SecondMcq", 8f);
			} else if (Input.GetMouseButtonDown (0) && hit.collider.name == "M2L3" && activateClick) {
				print ("wrongsdds");
				// Every wrong click takes 0.5 from q3, this question's mark.
				marks_calc_fungy.q3 = marks_calc_fungy.q3-0.5f;
				activateClick = false;
				wrongCount++;
				McqController2.noSound.Play ();
				LeanTween.move (popup2, new Vector2 (-796f, -300f), 1f);
				// The wrong-answer popup comes in, then after 3 s slides down to y = -1405, out of
				// view.
				LeanTween.move (popup2, new Vector2 (-798f, -1405f), 1f, new object[] { "delay", 3f });
				Invoke ("ClickActivate", 8f);
				// On the second miss q3 has lost 1.0 in total; AddDelay2 reveals the answer at 4 s
				// and SecondMcq closes it at 8 s.
				if (wrongCount == 2) {
					McqController2.noSound.Play ();
					Invoke ("AddDelay2", 4f);
					Invoke ("SecondMcq", 8f);
				}


			} else if (Input.GetMouseButtonDown (0) && hit.collider.name == "M2L2" && activateClick) {
				print ("wrongsdsd");
				activateClick = false;
				marks_calc_fungy.q3 = marks_calc_fungy.q3-0.5f;wrongCount++;
				McqController2.noSound.Play ();
				LeanTween.move (popup2, new Vector2 (-796f, -300f), 1f);
				LeanTween.move (popup2, new Vector2 (-798f, -1405f), 1f, new object[] { "delay", 3f });
				Invoke ("ClickActivate", 8f);
				if (wrongCount == 2) {
					McqController2.noSound.Play ();
					Invoke ("AddDelay2", 4f);
					Invoke ("SecondMcq", 8f);
				}



			} else if (Input.GetMouseButtonDown (0) && hit.collider.name == "M2L5" && activateClick) {
				print ("wrongsdcsd");
				marks_calc_fungy.q3 = marks_calc_fungy.q3-0.5f;
				wrongCount++;
				activateClick = false;
				McqController2.noSound.Play ();
				LeanTween.move (popup2, new Vector2 (-796f, -300f), 1f);
				LeanTween.move (popup2, new Vector2 (-798f, -1405f), 1f, new object[] { "delay", 3f });
				Invoke ("ClickActivate", 8f);
				if (wrongCount == 2) {
					McqController2.noSound.Play ();
					Invoke ("AddDelay2", 4f);
					Invoke ("SecondMcq", 8f);
				}

			}
		}
	
	}

	void SecondMcq(){
		exp2.SetActive (false);
		exp2wrong.SetActive(false);
		TrueFalse = true;
	}
	void ClickActivate(){
		activateClick = true;
	}
	/// <summary>
	/// Swaps exp2 for the wrong-outcome explanation and marks CorrectAnswer in blue at font size
	/// 50.
	/// </summary>
	void AddDelay2(){
		exp2.SetActive (false);
		exp2wrong.SetActive(true);
		CorrectAnswer.color = Color.blue;
		CorrectAnswer.fontSize = 50;
	}
}
