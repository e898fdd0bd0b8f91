/*
 * Handles one multiple-choice question with four clickable options: "L5", "L4", "L3" and "L6". A
 * click counts only while McqController2.masterSound is silent and activateClick is true. "L5"
 * slides popup1 in, plays the yes sound, shows explanation1 and calls SecondMcq after 8 s, which
 * sets the static nextMcq flag. Each of the other three options takes 0.5 off marks_calc_fungy.q2,
 * slides popup2 in and out again and unlocks clicks after 8 s. When wrongCount reaches 2,
 * AddDelay1 also shows the wrong-answer explanation after 4 s, and SecondMcq runs after 8 s.
 */
using UnityEngine;

public class MCQ11 : MonoBehaviour
{
    public static bool nextMcq = false;

    public GameObject popup1;

    public GameObject popup2;

    public GameObject explanation1;
    public GameObject explanation1wrong;
    /// <summary>
    /// Raised by each of the three non-L5 options; only the value 2 schedules the explanation and
    /// moving on.
    /// </summary>
    private int wrongCount;

    public TextMesh CorrectAnswer;

    public GameObject current;
    public GameObject next;

    public static bool sum1;
    public bool activateClick = true;

    private void Start()
    {
        this.explanation1.SetActive(false);
        this.explanation1wrong.SetActive(false);
    }

    private void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D raycastHit2D = Physics2D.Raycast(ray.origin, ray.direction);
        // This gate uses masterSound instead of Play_pause.pause_bool, so options can't be picked
        // while the master audio plays.
        if (raycastHit2D.collider != null && raycastHit2D.collider.gameObject != null && !McqController2.masterSound.isPlaying)
        {
            if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "L5" && activateClick)
            {
                print("correct");
                activateClick = false;
                // popup1 moves to (-796, -300) over 1 s and has no return tween, so it stays in
                // view.
                LeanTween.move(this.popup1, new Vector2(-796f, -300f), 1f);
                McqController2.yesSound.Play();
                this.explanation1.SetActive(true);

                Invoke("SecondMcq", 8f);
            }
            else if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "L4" && activateClick)
            {
                print("wrong");
                // Each such pick costs 0.5 from the shared q2 score, so two picks take off 1.0.
                marks_calc_fungy.q2 -= 0.5f;
                activateClick = false;
                wrongCount++;
                LeanTween.move(this.popup2, new Vector2(-796f, -300f), 1.0f);
                McqController2.noSound.Play();
                // The second tween waits 3 s, so popup2 stays in view for about 3 s and then
                // slides to (-798, -1405).
                LeanTween.move(this.popup2, new Vector2(-798f, -1405f), 1.0f).setDelay(3.0f);

                Invoke("ClickActivate", 8f);

                // Worked case: a first wrong pick only unlocks again at 8 s. A second wrong pick
                // plays noSound again, schedules AddDelay1 at 4 s and SecondMcq at 8 s, and also
                // schedules ClickActivate at 8 s.
                if (wrongCount == 2)
                {
                    McqController2.noSound.Play();
                    Invoke("AddDelay1", 4f);
                    Invoke("SecondMcq", 8f);
                }

            }
            else if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "L3" && activateClick)
            {
                print("correct");
                marks_calc_fungy.q2 -= 0.5f;
                wrongCount++;
                activateClick = false;

                McqController2.noSound.Play();
                LeanTween.move(this.popup2, new Vector2(-796f, -300f), 1.0f);
                LeanTween.move(this.popup2, new Vector2(-798f, -1405f), 1.0f).setDelay(3.0f);

                Invoke("ClickActivate", 8f);

                if (wrongCount == 2)
                {
                    McqController2.noSound.Play();
                    Invoke("AddDelay1", 4f);
                    Invoke("SecondMcq", 8f);
                }

            }
            else if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "L6" && activateClick)
            {
                print("wrong");
                marks_calc_fungy.q2 -= 0.5f;
                activateClick = false;
                wrongCount++;

                McqController2.noSound.Play();
                LeanTween.move(this.popup2, new Vector2(-796f, -300f), 1.0f);
                LeanTween.move(this.popup2, new Vector2(-798f, -1405f), 1.0f).setDelay(3.0f);

                Invoke("ClickActivate", 8f);

                if (wrongCount == 2)
                {
                    McqController2.noSound.Play();
                    Invoke("AddDelay1", 4f);
                    Invoke("SecondMcq", 8f);
                }

            }
        }
    }

    /// <summary>
    /// Clears both explanations and raises nextMcq. This class only ever sets that static flag to
    /// true.
    /// </summary>
    private void SecondMcq()
    {
        explanation1.SetActive(false);
        explanation1wrong.SetActive(false);
        print("2nd");
        nextMcq = true;
    }

    private void ClickActivate()
    {
        activateClick = true;
    }

    /// <summary>
    /// Swaps the correct-answer explanation for explanation1wrong and highlights CorrectAnswer in
    /// blue at font size 50.
    /// </summary>
    private void AddDelay1()
    {
        this.explanation1.SetActive(false);
        this.CorrectAnswer.color = Color.blue;
        this.explanation1wrong.SetActive(true);
        this.CorrectAnswer.fontSize = 50;
    }
}
