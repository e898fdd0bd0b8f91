/*
 * Runs one multiple-choice question by raycasting the mouse against 2D colliders each frame, and
 * ignores clicks while McqController's master audio plays. L3 is the correct answer: it moves
 * popup1 into place, shows the explanation after 2 seconds and sets the static nextMcq flag after
 * 8, which McqController polls to switch questions. L4, L5 and L6 are wrong: each takes 0.5 from
 * marks_calc_fungy.q2, moves popup2 in and then out after a 3 second delay, and reopens clicking 5
 * seconds later. On the second miss the correct answer is highlighted and the question also ends.
 */
using UnityEngine;

public class MCQ1 : MonoBehaviour
{

    public GameObject popup1;
    public GameObject popup2;
    public static bool nextMcq = false;
    public GameObject explanation1;
    public GameObject explanation1wr;
    /// <summary>
    /// Counts wrong answers given so far; reaching 2 ends the question.
    /// </summary>
    private int wrongCount;
    public static bool sum1;
    public TextMesh CorrectAnswer;
    /// <summary>
    /// Blocks further answers between a click and the ClickActivate or question-ending timers.
    /// </summary>
    public bool activateClick = true;

    private void Start()
    {
        explanation1wr.SetActive(false);
    }

    void Update()
    { 
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        if (hit.collider != null && hit.collider.gameObject != null  && McqController.masterSound.isPlaying == false)
        {
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "L3" && activateClick){
                print("correct");
                activateClick = false;
                LeanTween.move(popup1, new Vector2(-796f, -470f), 1f);
                McqController.yesSound.Play();
                Invoke("disExp1", 2f);
                // Invoke finds methods by name, so renaming SecondMcq, disExp1, ClickActivate or
                // AddDelay stops these timers from firing.
                Invoke("SecondMcq", 8);
            }
            else if (Input.GetMouseButtonDown(0) && hit.collider.name == "L4" && activateClick)
            {
                print("wrong");
                activateClick = false;
                wrongCount++;
                LeanTween.move(popup2, new Vector2(-769f, -470f), 1f);

                McqController.noSound.Play();
                marks_calc_fungy.q2 -= 0.5f;
                LeanTween.move(popup2, new Vector2(-798f, -1405f), 1f, new object[] { "delay", 3f });
                Invoke("ClickActivate", 5f);
                // Example: a miss on L4 and then on L5 gives wrongCount 2 and lowers q2 by 1 in
                // total, so the ClickActivate call 5 seconds later leaves clicking off.
                if (wrongCount == 2)
                {
                    McqController.noSound.Play();
                    Invoke("AddDelay", 4f);
                    Invoke("SecondMcq",8f);
                }
            }
            else if (Input.GetMouseButtonDown(0) && hit.collider.name == "L5" && activateClick)
            {
                print("wrong");
                wrongCount++;
                marks_calc_fungy.q2 -= 0.5f;
                activateClick = false;
                McqController.noSound.Play();
                LeanTween.move(popup2, new Vector2(-769f, -470f), 1f);
                LeanTween.move(popup2, new Vector2(-798f, -1405f), 1f, new object[] { "delay", 3f });
                Invoke("ClickActivate", 5f);
                if (wrongCount == 2)
                {
                    Invoke("SecondMcq", 8f);
                    Invoke("AddDelay", 4f);
                    McqController.noSound.Play();


                }
            }
            else if (Input.GetMouseButtonDown(0) && hit.collider.name == "L6" && activateClick)
            {
                print("wrong");
                 activateClick = false;
                marks_calc_fungy.q2 -= 0.5f;
                wrongCount++;
                McqController.noSound.Play();
                LeanTween.move(popup2, new Vector2(-769f, -470f), 1f);
                LeanTween.move(popup2, new Vector2(-798f, -1405f), 1f, new object[] { "delay", 3f });
                Invoke("ClickActivate", 5f);
                if (wrongCount == 2)
                {
                    Invoke("SecondMcq", 8f);
                    Invoke("AddDelay", 4f);
                    McqController.noSound.Play();

                }

            }



        }
    }

        void SecondMcq()
        {
            explanation1.SetActive(false);
            explanation1wr.SetActive(false);
            // McqController clears this flag again after reading it once.
            nextMcq = true;

        }
        void ClickActivate()
        {
        activateClick = wrongCount < 2; // after a second miss the answer is shown: no more answers
        }

        void AddDelay()
        {
        // Runs 4 seconds after the second miss, before SecondMcq hides the explanation panels at 8
        // seconds.
        CorrectAnswer.color=Color.blue;
             explanation1wr.SetActive(true);
            CorrectAnswer.fontSize = 50;
        }

        void disExp1()
        {
            explanation1.SetActive(true);
        }
   
}
