/*
 * Runs the second multiple-choice question the same way as the first: mouse raycasts on 2D
 * colliders are ignored while McqController's master audio plays. M2L4 is correct, and M2L2, M2L3
 * and M2L5 are wrong. A correct click moves popup1 into place, shows exp2 after 2 seconds and
 * raises the static TrueFalse flag after 8, which McqController polls to move to the next panel.
 * Each wrong click takes 0.5 from marks_calc_fungy.q3, moves popup2 in and back out after a 3
 * second delay, and reopens clicking after 5 seconds. The second miss highlights the correct
 * answer at 4 seconds and ends the question at 8.
 */
using UnityEngine;

public class Mcq2 : MonoBehaviour
{
    public GameObject popup1;
    public GameObject popup2;
    private int wrongCount;
    public static bool TrueFalse=false;
    public GameObject exp2;
    public GameObject exp2wr;
    public TextMesh CorrectAnswer;
    /// <summary>
    /// Cleared on every answer click so that one click cannot be scored twice while the timers run.
    /// </summary>
    public bool activateClick = true;

    private void Start()
    { 
        exp2wr.SetActive(false); 
    }

    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        if (hit.collider != null && hit.collider.gameObject != null && McqController.masterSound.isPlaying == false)
        {
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "M2L4" && activateClick)
            {
                activateClick = false;
                print("correctaaa");
                McqController.yesSound.Play();
                LeanTween.move(popup1, new Vector2(-796f, -470f), 1f);
                Invoke("disExp2", 2f);
             
                // These string-based Invoke calls depend on the method names below staying
                // unchanged.
                Invoke("SecondMcq", 8);
            }
            else if (Input.GetMouseButtonDown(0) && hit.collider.name == "M2L3" && activateClick)
            {
                print("wrongsdds");
                marks_calc_fungy.q3 -= 0.5f;
                activateClick = false;
                wrongCount++;

                McqController.noSound.Play();
                LeanTween.move(popup2, new Vector2(-769f, -470f), 1f);

                LeanTween.move(popup2, new Vector2(-798f, -1405f), 1f, new object[] { "delay", 3f });
                Invoke("ClickActivate", 5f);
                // Example: misses on M2L3 and M2L5 leave q3 lowered by 1 and wrongCount at 2, so
                // the reopening ClickActivate call keeps answers off.
                if (wrongCount == 2)
                {
                    McqController.noSound.Play();

                    Invoke("AddDelay2", 4f);
                    Invoke("SecondMcq", 8f);
                }
            }
            else if (Input.GetMouseButtonDown(0) && hit.collider.name == "M2L2" && activateClick)
            {
                print("wrongsdsd");
                marks_calc_fungy.q3 -= 0.5f;
                activateClick = false;
                wrongCount++;
                McqController.noSound.Play();
                LeanTween.move(popup2, new Vector2(-769f, -470f), 1f);

                LeanTween.move(popup2, new Vector2(-798f, -1405f), 1f, new object[] { "delay", 3f });
                Invoke("ClickActivate", 5f);
                if (wrongCount == 2)
                {
                    McqController.noSound.Play();
                    Invoke("AddDelay2", 4f);
                    Invoke("SecondMcq", 8f);
                }
            }
            else if (Input.GetMouseButtonDown(0) && hit.collider.name == "M2L5" && activateClick)
            {
                print("wrongsdcsd");
                marks_calc_fungy.q3 -= 0.5f;
                wrongCount++;
                activateClick = false;
                McqController.noSound.Play();
                LeanTween.move(popup2, new Vector2(-769f, -470f), 1f);
                LeanTween.move(popup2, new Vector2(-798f, -1405f), 1f, new object[] { "delay", 3f });
                Invoke("ClickActivate", 5f);
                if (wrongCount == 2)
                {
                    McqController.noSound.Play();
                    Invoke("AddDelay2", 4f);

                    Invoke("SecondMcq", 8f);
                }
            }
        }
    }

        void SecondMcq()
        { 
             exp2.SetActive(false);
            exp2wr.SetActive(false);
            // McqController resets this flag after switching panels, so it acts as a one-time
            // signal.
            TrueFalse = true;

        }

    void ClickActivate()
    {
        activateClick = wrongCount < 2; // after a second miss the answer is shown: no more answers
    }

    void AddDelay2()
        {
        // Fires 4 seconds after the second miss; SecondMcq hides exp2wr again at 8 seconds.
        exp2wr.SetActive(true);
        CorrectAnswer.fontSize=50;
        CorrectAnswer.color = Color.blue;
        }

        void disExp2()
        {
            exp2.SetActive(true); 
        }
}
