/*
 * Runs one true-or-false question: clicking False is the correct answer and True the wrong one,
 * each with its own sound and popup tween. Either answer blocks further clicks and schedules
 * AddDelay3 after 4 s and SwitchToSummary after 12 s, which hides the question and shows
 * endScreens. A wrong answer also sets marks_calc_fungy.q4 to 0 and allows clicks again after 5 s.
 */
using UnityEngine;

using UnityEngine.SceneManagement;






public class TF : MonoBehaviour {
    public GameObject popup1;
    public GameObject popup2;
    public GameObject endScreens;
    public GameObject bgSCREEN;
    private int wrongCount = 0;
    public TextMesh CorrectAnswer;
    public GameObject exp3;
    public GameObject exp3wr;
    public GameObject tf;

	string score3Url    = "http://scores.example/score3.php?";
    public bool activateClick = true;


    void Start () {       
        exp3wr.SetActive(false);
        endScreens.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(ray.origin,ray.direction);

        if (hit.collider != null) {
            if(hit.collider.gameObject != null)
            {
                if(Input.GetMouseButtonDown(0) && hit.collider.name == "False" && activateClick)
                {
                    print("correct");
                    // Every accepted click queues its own pair of timers, so a wrong answer
                    // followed by a correct one runs each method twice.
                    Invoke("AddDelay3", 4.0f);
                    Invoke("SwitchToSummary", 12.0f);
                    activateClick = false;
                    McqController.yesSound.Play();
                    LeanTween.move(popup1, new Vector2(-796, -450), 1);
                    print("completed");
                }
                else if(Input.GetMouseButtonDown(0) && hit.collider.name == "True" && activateClick)
                {
                    print("wrong");
                    marks_calc_fungy.q4 = 0;
                    Invoke("AddDelay3", 4.0f);
                    Invoke("SwitchToSummary", 12.0f);
                    wrongCount++;
                    activateClick = false;
                    McqController.noSound.Play();
                    LeanTween.move(popup2, new Vector2(-769, -470), 1);
                    // The second tween carries a 3 s delay option, so popup2 slides in over 1 s,
                    // stays, then leaves.
                    LeanTween.move(popup2, new Vector2(-798, -1405), 1, new object[] { "delay", 3.0f });
                    Invoke("ClickActivate", 5);
                    
                }
            }
        }

    }

    void ClickActivate()
    {
        activateClick = true;
    }
    void AddDelay3()
    {
        // Exactly one wrong answer shows the wrong-answer explanation and enlarges the correct
        // answer in blue; with two or more wrong answers, this does nothing.
        if (wrongCount == 1)
        {
            exp3wr.SetActive(true);
            CorrectAnswer.color = Color.blue;
            CorrectAnswer.fontSize = 50;
        }
        
     }

    void disExp3()
    {
        exp3.SetActive(true);

    }

    void SwitchToSummary()
    {
        endScreens.SetActive(true);
        tf.SetActive(false);
        exp3wr.SetActive(false);
        exp3.SetActive(false) ;
        bgSCREEN.SetActive(false);
    }



}
