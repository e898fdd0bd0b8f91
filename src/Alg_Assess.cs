/*
 * Runs a tap assessment with light and shade buttons: Update raycasts each mouse release, swaps
 * sprites, tweens the object at assess_obj[1] and counts taps in the static light_counter and
 * shade_counter. colideron gates the buttons by enabling their colliders, first after the intro
 * wait and again after the first clip once three shade taps are made. Two counted light taps end
 * the task: Update shows the result objects and starts last_sound, which plays the closing clip
 * and then calls delay to open the next assessment.
 */
using UnityEngine;
using System.Collections;

public class Alg_Assess : MonoBehaviour {
    public GameObject[] assess_obj;
    public Sprite[] sprite_lists;
    /// <summary>
    /// Static counters; Start resets both, so an earlier run's taps don't carry over.
    /// </summary>
    public static int light_counter=0,shade_counter=0;
    /// <summary>
    /// Stays true until the three-shade block has played once; colideron reads it to choose its
    /// branch.
    /// </summary>
    bool sound_play=true;
    public GameObject next_assess;
    AudioSource[] sounds;
    public GameObject inst_text;
    /// <summary>
    /// Starting local y of assess_obj[1]; shade taps tween it to pos1 - 130.
    /// </summary>
    float pos1;
    public GameObject current_assess;
	// Use this for initialization
	void Start () {
        light_counter = 0; shade_counter = 0;
        StartCoroutine(colideron());
        // sounds[0] plays after three shade taps and sounds[1] at the end; both come from
        // assess_obj[10].
        sounds = assess_obj[10].GetComponents<AudioSource>();
        pos1 = assess_obj[1].transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () {
        // Runs once: on the first frame sounds[0] is not playing, the colliders of assess_obj[3]
        // and [4] go off, the clip and animator start, and sound_play is cleared so the block does
        // not repeat; colideron then re-enables assess_obj[4] after the clip.
        if (shade_counter >= 3)
        {
            print("2count");
            if (!sounds[0].isPlaying&&sound_play)
            {
                
                assess_obj[6].SetActive(true);
                assess_obj[3].GetComponent<Collider2D>().enabled = false;
                assess_obj[4].GetComponent<Collider2D>().enabled = false;


               assess_obj[10].GetComponent<Animator>().enabled = true;
                sounds[0].Play();
                sound_play = false;
                StartCoroutine(colideron());
            }
        }
        // Two light taps finish the task. A shade tap while shade_counter is below 3 zeroes
        // light_counter, so light taps made before it do not count. Both counters are zeroed here,
        // so this block runs once per completion.
        if (light_counter == 2)
        {
            
            inst_text.SetActive(false);
            assess_obj[7].SetActive(true);
            assess_obj[5].SetActive(true);
            print("3");
            assess_obj[3].GetComponent<Collider2D>().enabled = false;
            assess_obj[4].GetComponent<Collider2D>().enabled = false;
            assess_obj[0].GetComponent<SpriteRenderer>().color = new Color(255, 255, 0, 255);
            assess_obj[1].SetActive(false);
            assess_obj[9].SetActive(false);
            assess_obj[8].SetActive(true);
            light_counter = 0;shade_counter = 0;
            StartCoroutine(last_sound());

            
        }
        // Taps come from any mouse release, checked by raycast rather than by the buttons' own
        // callbacks, and are ignored while paused.
        if (Input.GetMouseButtonUp(0)&&Play_pause.pause_bool==false)
        {
            RaycastHit2D hits = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hits.collider != null)
            {
                if (hits.collider.tag == "light")
                {
                    // The light sound is skipped once three shade taps are made, leaving sounds[0]
                    // to play.
                    if (shade_counter < 3)
                    {
                        print("sound" + shade_counter);
                      hits.collider.GetComponent<AudioSource>().Play();
                    }
                    assess_obj[2].SetActive(true);
                   
                    assess_obj[0].GetComponent<SpriteRenderer>().sprite = sprite_lists[2];
                    assess_obj[1].GetComponent<SpriteRenderer>().sprite = sprite_lists[0];

                    assess_obj[3].gameObject.GetComponent<Collider2D>().enabled = true;
                    assess_obj[4].gameObject.GetComponent<Collider2D>().enabled = false;

                    // Moves assess_obj[1] to local y -42 and scales it to 1.4 over one second.
                    LeanTween.moveLocalY(assess_obj[1], -42, 1);
                    LeanTween.scale(assess_obj[1], new Vector3(1.4f, 1.4f, 0), 1);
                    light_counter++;
                   
                }
                if (hits.collider.tag == "shade")
                {
                    // Counted before the check: taps one and two play the shade sound and reset
                    // the light state, the third leaves shade_counter at 3 for the block at the
                    // top of Update, and later taps only raise it further.
                    shade_counter++;
                    if (shade_counter < 3)
                    {
                        hits.collider.GetComponent<AudioSource>().Play();

                        assess_obj[4].gameObject.GetComponent<Collider2D>().enabled = true;
                        inst_text.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Tap on the SHADE and LIGHT button";
                        assess_obj[2].SetActive(false);
                        light_counter = 0;
                        assess_obj[5].SetActive(false);
                        assess_obj[6].SetActive(false);
                        assess_obj[7].SetActive(false);

                        assess_obj[3].gameObject.GetComponent<Collider2D>().enabled = false;
                        assess_obj[4].gameObject.GetComponent<Collider2D>().enabled = true;

                        LeanTween.moveLocalY(assess_obj[1], pos1 - 130, 1);
                        LeanTween.scale(assess_obj[1], new Vector3(0.8f, 0.8f, 0), 1);

                        assess_obj[0].GetComponent<SpriteRenderer>().sprite = sprite_lists[3];
                        assess_obj[1].GetComponent<SpriteRenderer>().sprite = sprite_lists[1];
                    }
                }
            }
        }
	}
    void delay()
    {
        next_assess.SetActive(true);
        current_assess.SetActive(false);
        Assessment_controller.algae_index = 1;
        Assessment_controller.assessment_complete = true;
    }
    /// <summary>
    /// Waits 3 s, starts both animators and sounds[1], waits the clip's length, then schedules
    /// delay 3 s later, so the hand-over comes about 6 s plus the clip after completion.
    /// </summary>
    IEnumerator last_sound()
    {
        yield return new WaitForSeconds(3);
        assess_obj[11].GetComponent<Animator>().enabled = true;
        print("yeild caal"+sounds[1].GetComponent<AudioSource>().clip.length);
        assess_obj[10].GetComponent<Animator>().enabled = true;
        sounds[1].Play();
        yield return new WaitForSeconds(sounds[1].clip.length);
        Invoke("delay", 3);
    }
    /// <summary>
    /// Called from Start with sound_play true, it waits 13 s and enables assess_obj[3]; after the
    /// three-shade block it hides the instruction for the length of sounds[0], then shows the new
    /// instruction and enables assess_obj[4].
    /// </summary>
    IEnumerator colideron()
    {
        if (sound_play == false)
        {
            inst_text.SetActive(false);
            yield return new WaitForSeconds(sounds[0].clip.length);
            assess_obj[10].GetComponent<Animator>().enabled = false;
            inst_text.SetActive(true);
            inst_text.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Tap on the LIGHT button";
            assess_obj[4].GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            yield return new WaitForSeconds(13);
            assess_obj[10].GetComponent<Animator>().enabled = false;
            assess_obj[3].gameObject.GetComponent<Collider2D>().enabled = true;
            inst_text.SetActive(true);
        }
    }
}
