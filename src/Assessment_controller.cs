/*
 * Sets up the algae assessments and reports their marks: Start allocates six slots in the static
 * Algae_assess_marks and instantiates the assessment prefab chosen by Data_passing.topic. When
 * all_assessment_complete is raised, Update clears it and starts post_score, which sends the
 * student id and the six marks as a web request. A failed request keeps the marks in PlayerPrefs
 * and sets offline_level to 1; a successful one sets it back to 0.
 */
using UnityEngine;
using System.Collections;

public class Assessment_controller : MonoBehaviour {
    public GameObject[] assess;
    public static int count_c;
    public GameObject[] algae_assess;
    GameObject current_assess;
    public GameObject finish_screen;
    public static int algae_index,index;
    public static bool assess_complete;
    public static float[] topic_assess_marks=null,Algae_assess_marks=null;
    public static string assessment_name;
	public static float score_assess=0;
    public static int mistakes_count = 0;
    private string scoreUrl = "http://scores.example/score.php?";
    public static bool assessment_complete,all_assessment_complete;
	// Use this for initialization
	void Start () {
        Algae_assess_marks = new float[6];
        print(Data_passing.topic);
        // Data_passing.topic must be a valid index into assess; the copy is placed at the prefab's
        // own position.
        current_assess = Instantiate(assess[Data_passing.topic], assess[Data_passing.topic].transform.position, Quaternion.identity) as GameObject;
        
    }
	
	// Update is called once per frame
	void Update () {
        // Cleared before the coroutine starts so the marks are posted once per raise.
        if (all_assessment_complete) { all_assessment_complete = false; StartCoroutine(post_score()); }
	}
    IEnumerator post_score()
    {
        // The query labels the six marks q1, q2, q4, q5, q6 and q7, while the offline copy below
        // stores them as q1 to q6.
        string post_url = scoreUrl + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString("std_id")) + "&activity=" + WWW.EscapeURL("Done") + "&q1=" + Algae_assess_marks[0] + "&q2=" + Algae_assess_marks[1] + "&q4=" + Algae_assess_marks[2] + "&q5=" + Algae_assess_marks[3] + "&q6=" + Algae_assess_marks[4] + "&q7=" + Algae_assess_marks[5];

        WWW hs_post = new WWW(post_url);
        yield return hs_post; // Wait until the download is done
        if (hs_post.error != null)
        {
            print("There was an error: " + hs_post.error);
            // TT3 records whether the post succeeded, 0 here and 1 below.
            PlayerPrefs.SetInt("TT3", 0);
            PlayerPrefs.SetFloat("q1", Algae_assess_marks[0]);
            PlayerPrefs.SetFloat("q2", Algae_assess_marks[1]);
            PlayerPrefs.SetFloat("q3", Algae_assess_marks[2]);
            PlayerPrefs.SetFloat("q4", Algae_assess_marks[3]);
            PlayerPrefs.SetFloat("q5", Algae_assess_marks[4]);
            PlayerPrefs.SetFloat("q6", Algae_assess_marks[5]);
            PlayerPrefs.SetInt("offline_level", 1);
            PlayerPrefs.Save();
        }
        // assign back to normal when online
        else
        {
            print("Scorepost" + hs_post.text);
            PlayerPrefs.SetInt("offline_level", 0);
            PlayerPrefs.SetInt("TT3", 1);
            PlayerPrefs.Save();
        }
    }
    IEnumerator post_score_assess(string activity,float score)
    {
        // Sends one score as q1 with the same student id; the reply or error is only printed.
        string post_url = scoreUrl + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString("std_id")) + "&activity=" + WWW.EscapeURL("Done") + "&q1=" + score;
        WWW hs_post = new WWW(post_url);
        yield return hs_post; // Wait until the download is done
        if (hs_post.error != null)
        {
            print("There was an error: " + hs_post.error);
        }
        else
        {
            print("Scorepost" + hs_post.text);
        }
    }
}
