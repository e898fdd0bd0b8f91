/*
 * Steps through the panels in a1 one at a time: when act_complete is raised, Update schedules
 * start_delay five seconds later, which hides the current panel and shows the next.
 */
using UnityEngine;
using System.Collections;

public class Assesment : MonoBehaviour {

	// Use this for initialization
	public GameObject[] a1;
	public static int count=0;
    public static bool act_complete;
    public static float b_score = 32;
	void Start () {
		count=0;
		b_score=32;
        StartCoroutine(start_delay2());
	    
	}
	
	// Update is called once per frame
	void Update () {
        if (act_complete)
        {
            print("scor" + b_score);
            Invoke("start_delay", 5);
            // Cleared at once so each raise schedules only one start_delay.
            act_complete = false;
        }
	}
	void start_delay()
	{
        // The bound keeps count from stepping past the last panel.
        if (count < a1.Length - 1)
        {
            a1[count].SetActive(false);
            count++;
            if (a1[count].name.Contains("finish"))
            {
                // Rescales b_score from out of 32 to out of 10: 24 becomes 7.5, and an untouched
                // 32 becomes 10.
                b_score = (b_score / 32) * 10;
                Marks_upload.activity_done[0] = true;
                print("scor" + b_score);
                a1[5].SetActive(false);
                a1[count].SetActive(true);
            }
            else
                a1[count].SetActive(true);
        }
	}

    /// <summary>
    /// Enables breng_assessment taps 18 seconds after Start.
    /// </summary>
    IEnumerator start_delay2()
    {
        yield return new WaitForSeconds(18);
        breng_assessment.click = true;
    }
}
