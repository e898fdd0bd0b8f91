/*
 * Acts as the drop target of a sorting activity. When a piece collides with this object, ob1 to
 * ob4 and ob8 snap into fixed slots with a success sound. ob5, ob6, ob7 and ob9 count as mistakes:
 * they play the second sound and are sent away after a pause. Each landing raises a FlipCards
 * placed flag, at once for accepted pieces and two seconds later for rejected ones, so FlipCards
 * can show the next card. A collision with ob5 also starts the score upload three seconds later;
 * it stores the marks and swaps the current screen for the next.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class InsectCol : MonoBehaviour {
    public GameObject current;
    public GameObject next;
    private AudioSource[] sounds;
    private  int index =  0;
	string score33Url    = "http://scores.example/score_invertebrates.php?";

	// Use this for initialization
	void Start () {
        // The order of the AudioSource components matters: index 0 is the success sound and index
        // 1 the mistake sound, so at least two are needed.
        sounds = GetComponents<AudioSource>();
    }

    // Update is called once per frame
    void Update () {

    }
    
    void OnCollisionEnter2D ( Collision2D coll)
    {
        // An accepted piece is frozen by making its body kinematic and disabling its collider,
        // which stops it from colliding again; it is then tweened into its own slot.
        if (coll.gameObject.name == "ob1")
        {
            // Silent when the previous drop was wrong; mistake is cleared below, so the following
            // correct drop plays the sound again.
            if(!FlipCards.mistake)
            {
                sounds[0].Play();

            }

            FlipCards.placed1 = true;

            print("collide bhAai");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(-847, 305),0.5f);
            FlipCards.mistake = false;
            
        }

        else if (coll.gameObject.name == "ob2")
        {
            if (!FlipCards.mistake)
            {
                sounds[0].Play();

            }
            FlipCards.placed2 = true;
            print("collide ");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(-549, 305), 0.5f);
            FlipCards.mistake = false;
        }
     
        else if (coll.gameObject.name == "ob3")
        {
            if (!FlipCards.mistake)
            {
                sounds[0].Play();

            }
            FlipCards.placed3 = true;
            print("collide bhAai");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(-873, 117), 0.5f);
            FlipCards.mistake = false;
        }
        else if (coll.gameObject.name == "ob4")
        {
            if (!FlipCards.mistake)
            {
                sounds[0].Play();

            }
            FlipCards.placed4 = true;
            print("collide bhAai");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(-550, 117), 0.5f);
            FlipCards.mistake = false;
        }
        else if (coll.gameObject.name == "ob8")
        {
            if (!FlipCards.mistake)
            {
                sounds[0].Play();

            }
            FlipCards.placed8 = true;
            print("collide bhAai");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(-716,-180), 0.5f);
            FlipCards.mistake = false;
        }
   
        // A new if chain starts here, but these names never match the accepted ones, so at most
        // one branch runs per collision.
        if (coll.gameObject.name == "ob5")
        {
            sounds[1].Play();
            FlipCards.mistake = true;
            FlipCards.count_mistakes +=1;

            
            
            // The piece keeps its physics and collider. It waits 1.5 s, then moves away over 0.5
            // s. placed5 is raised at 2 s, as the tween ends, and finsh_screen at 3 s ends the
            // activity.
            LeanTween.move(coll.gameObject, new Vector2(528, 310), 0.5f).setDelay(1.5f); Invoke("delay",2.0f);
            Invoke("finsh_screen",3.0f);
            


        }

        else if (coll.gameObject.name == "ob6")
        {
            FlipCards.mistake = true;
            sounds[1].Play();
            FlipCards.count_mistakes += 1;
            print("collide bhAai");
           

            LeanTween.move(coll.gameObject, new Vector2(839, 310), 0.5f).setDelay(1.5f);Invoke("delay1", 2.0f);
           
            



        }

        else if (coll.gameObject.name == "ob7")
        {
            FlipCards.mistake = true;
            sounds[1].Play();
            print("collide bhAai");
            FlipCards.count_mistakes += 1;

            LeanTween.move(coll.gameObject, new Vector2(528, 65), 0.5f).setDelay(1.5f); Invoke("delay2", 2.0f);




        }

        else if (coll.gameObject.name == "ob9")
        {
            FlipCards.mistake = true;
            sounds[1].Play();
            print("collide bhAai");
            FlipCards.count_mistakes += 1;

            LeanTween.move(coll.gameObject, new Vector2(839, 82), 0.5f).setDelay(1.5f); Invoke("delay3", 2.0f);




        }
        

    }

    void delay()
    {
        FlipCards.placed5 = true;
    }
    void delay1()
    {
        FlipCards.placed6 = true;
    }

    void delay2()
    {
        FlipCards.placed7 = true;
    }
    void delay3()
    {
        FlipCards.placed9 = true;
    }

    void finsh_screen()
    {
        // post_score_inv sends the marks, then moves to the next screen.
        StartCoroutine(post_score_inv());
    }

    IEnumerator post_score_inv()
    {
		print ("mistakes" +FlipCards.count_mistakes);
		// Example: two wrong drops give 9 - 2 = 7, which is sent as both q1 and q2.
		int marks = 9-FlipCards.count_mistakes;
		print ("uploadig"+PlayerPrefs.GetString("std_id"));
		// The student id from PlayerPrefs and the activity label are URL-escaped; the marks are
		// integers and are appended as they are.
		string post_url = score33Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) +
			"&activity=" + WWW.EscapeURL ("Done") +
			"&q1=" + marks +
			"&q2=" + marks ;

		WWW hs_post = new WWW(post_url);
		// Suspends the coroutine until the request finishes or fails; error is checked after that.
		yield return hs_post;
		if (hs_post.error != null)
		{
            // On failure the marks are still written to PlayerPrefs, with offline_level set to 1
            // and Tinv to 0; the success branch writes 0 and 1 instead, and both branches change
            // the screen.
            PlayerPrefs.SetInt("offline_level", 1);
            print("There was an error: " + hs_post.error);
            PlayerPrefs.SetFloat("Tin_marks1",marks);
            PlayerPrefs.SetFloat("Tin_marks2",marks);
            Data_passing.net_bool = false;
            PlayerPrefs.SetInt("Tinv", 0);
            PlayerPrefs.Save();



            next.SetActive(true);
            current.SetActive(false);
           
        }

		else {

            print("Scorepost" + hs_post.text);
            PlayerPrefs.SetFloat("Tin_marks1", marks);
            PlayerPrefs.SetFloat("Tin_marks2", marks);
            PlayerPrefs.SetInt("offline_level", 0);
            PlayerPrefs.SetInt("Tinv", 1);
            PlayerPrefs.Save();
            next.SetActive(true);
            current.SetActive(false);

            


        }





    }
}
