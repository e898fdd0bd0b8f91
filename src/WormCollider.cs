/*
 * Scores a drag-and-sort activity by collisions with this object. Objects named "ob5", "ob6",
 * "ob7" and "ob9" are accepted, frozen and tweened into fixed slots. "ob1" to "ob4" and "ob8"
 * count as mistakes, play the second sound and are tweened back after 1.5 s. All progress lives in
 * FlipCards' static fields. Hitting "ob5" also schedules finsh_screen, which posts 9 minus the
 * mistakes as the marks and then swaps current for next, whether or not the request succeeds.
 */
using System.Collections;
using UnityEngine;

public class WormCollider : MonoBehaviour
{
    public GameObject current;
    public GameObject next;

    private AudioSource[] sounds;
    /// <summary>
    /// Base address of the score script; post_score_inv appends the query string to it.
    /// </summary>
    private string score33Url = "http://scores.example/score_invertebrates.php?";

    private void Start()
    {
        // sounds[0] is the accepted-drop sound and sounds[1] the mistake sound, so at least two
        // AudioSource components are needed.
        this.sounds = base.GetComponents<AudioSource>();
    }

    private void Update()
    {
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.name == "ob5")
        {
            // The accept sound is skipped if the previous drop was a mistake. mistake is then
            // cleared, so the next accepted drop is heard again.
            if (!FlipCards.mistake)
            {
                this.sounds[0].Play();
            }
            FlipCards.placed5 = true;
            // A kinematic body and a disabled collider keep physics from moving the object or
            // colliding with it again before it is tweened into its slot.
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(528f, 310f), 0.5f);
            FlipCards.mistake = false;
            // Only ob5 ends the activity, 2 s after it lands, no matter how many of ob6, ob7 and
            // ob9 are placed.
            base.Invoke("finsh_screen", 2f);
        }
        else if (coll.gameObject.name == "ob6")
        {
            if (!FlipCards.mistake)
            {
                this.sounds[0].Play();
            }
            FlipCards.placed6 = true;
            print("collide bhAai");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(839f, 310f), 0.5f);
            FlipCards.mistake = false;
        }
        else if (coll.gameObject.name == "ob7")
        {
            if (!FlipCards.mistake)
            {
                this.sounds[0].Play();
            }
            FlipCards.placed7 = true;
            print("collide bhAai");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(528f, 65f), 0.5f);
            FlipCards.mistake = false;
        }
        else if (coll.gameObject.name == "ob9")
        {
            if (!FlipCards.mistake)
            {
                this.sounds[0].Play();
            }
            FlipCards.placed9 = true;
            print("collide bhAai");
            coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
            coll.gameObject.GetComponent<Collider2D>().enabled = false;
            LeanTween.move(coll.gameObject, new Vector2(839f, 82f), 0.5f);
            FlipCards.mistake = false;
        }

        // A separate if-chain from the accepted names. No name appears in both chains, so at most
        // one branch runs per collision.
        if (coll.gameObject.name == "ob1")
        {
            this.sounds[1].Play();
            // Rises on every wrong collision, including repeat hits by the same object, and lowers
            // the posted marks by one each time.
            FlipCards.count_mistakes++;
            FlipCards.mistake = true;
            print("collide bhAai");
            // A wrong object keeps its physics and moves back 1.5 s after the hit. Two seconds
            // after the hit, a delay method sets its placed flag: ob1 uses delay (placed1), ob2
            // delay5 (placed2), ob3 delay4 (placed3), ob4 delay3 (placed4) and ob8 delay2
            // (placed8).
            LeanTween.move(coll.gameObject, new Vector2(-847f, 305f), 0.5f).setDelay(1.5f);
            base.Invoke("delay", 2f);
        }
        else if (coll.gameObject.name == "ob2")
        {
            FlipCards.count_mistakes++;
            FlipCards.mistake = true;
            this.sounds[1].Play();
            print("collide ");
            LeanTween.move(coll.gameObject, new Vector2(-549f, 305f), 0.5f).setDelay(1.5f);
            base.Invoke("delay5", 2f);
        }
        else if (coll.gameObject.name == "ob3")
        {
            FlipCards.count_mistakes++;
            FlipCards.mistake = true;
            this.sounds[1].Play();
            print("collide bhAai");
            LeanTween.move(coll.gameObject, new Vector2(-873f, 117f), 0.5f).setDelay(1.5f);
            base.Invoke("delay4", 2f);
        }
        else if (coll.gameObject.name == "ob4")
        {
            FlipCards.count_mistakes++;
            FlipCards.mistake = true;
            this.sounds[1].Play();
            print("collide bhAai");
            LeanTween.move(coll.gameObject, new Vector2(-550f, 117f), 0.5f).setDelay(1.5f);
            base.Invoke("delay3", 2f);
        }
        else if (coll.gameObject.name == "ob8")
        {
            this.sounds[1].Play();
            FlipCards.count_mistakes++;
            FlipCards.mistake = true;
            base.Invoke("delay2", 2f);
            print("collide bhAai");
            LeanTween.move(coll.gameObject, new Vector2(-716f, -180f), 0.5f).setDelay(1.5f);
        }
    }

    private void delay()
    {
        FlipCards.placed1 = true;
    }

    private void delay2()
    {
        FlipCards.placed8 = true;
    }

    private void delay3()
    {
        FlipCards.placed4 = true;
    }

    private void delay4()
    {
        FlipCards.placed3 = true;
    }

    private void delay5()
    {
        FlipCards.placed2 = true;
    }

    private void finsh_screen()
    {
        // post_score_inv sends the marks, then moves to the next screen.
        base.StartCoroutine(this.post_score_inv());
    }

    private IEnumerator post_score_inv()
    {
        print("mistakes" + FlipCards.count_mistakes);
        // Example: 3 mistakes give 9 - 3 = 6, sent as both q1 and q2. More than 9 mistakes makes
        // the value negative.
        int marks = 9 - FlipCards.count_mistakes;
        print("uploadig" + PlayerPrefs.GetString("std_id"));
        // std_id and the activity name are URL-escaped; marks is an int and goes in as plain
        // digits.
        string post_url = score33Url + "s_id=" + WWW.EscapeURL(PlayerPrefs.GetString("std_id")) + "&activity=" + WWW.EscapeURL("Done") + "&q1=" + marks + "&q2=" + marks;
        WWW hs_post = new WWW(post_url);
        // Yielding the WWW object suspends the coroutine until the request finishes.
        yield return hs_post;
        // Both branches save the same marks and advance the screen. An error also sets
        // offline_level 1, Tinv 0 and Data_passing.net_bool false, while success sets
        // offline_level 0 and Tinv 1.
        if (hs_post.error != null)
        {
            PlayerPrefs.SetInt("offline_level", 1);
            print("There was an error: " + hs_post.error);
            PlayerPrefs.SetFloat("Tin_marks1", marks);
            PlayerPrefs.SetFloat("Tin_marks2", marks);
            Data_passing.net_bool = false;
            PlayerPrefs.SetInt("Tinv", 0);
            PlayerPrefs.Save();
            this.next.SetActive(true);
            this.current.SetActive(false);
        }
        else
        {
            print("Scorepost" + hs_post.text);
            PlayerPrefs.SetFloat("Tin_marks1", marks);
            PlayerPrefs.SetFloat("Tin_marks2", marks);
            PlayerPrefs.SetInt("offline_level", 0);
            PlayerPrefs.SetInt("Tinv", 1);
            PlayerPrefs.Save();
            this.next.SetActive(true);
            this.current.SetActive(false);
        }
    }
}
