/*
 * Runs a timed algae lesson. Once Animation_Algae raises anim_stop, a timer advanced in
 * FixedUpdate moves through windows of seconds that fade objects in, switch the three mascot
 * animators and play dialogues. Each window is checked every frame, so its actions repeat for as
 * long as the timer stays inside it. A tap on the glass restarts the timer at 9.0 for the later
 * windows, and a tap on the sun calls delay 17 s later.
 */
using UnityEngine;

public class algae_activity : MonoBehaviour {

	/// <summary>
	/// Used by index: 0 fades in at 3.5 s, 1 is the glass that is tapped and moved, 2 replaces it
	/// at 19 s, 3 fades in and becomes tappable at 37 s, and 4 and 5 change on the sun tap.
	/// </summary>
	public GameObject[] algae_objects;
	public GameObject[] current_next;
	/// <summary>
	/// Static and shared through the class; the tap branch sets it and the handler further down in
	/// the same Update pass clears it.
	/// </summary>
	public static bool glass_filled = false;
	public Sprite[] glass_fill;
	/// <summary>
	/// Counts seconds only while timer_start is true; it is set to 9.0 after the glass tap and to 0
	/// in the last window.
	/// </summary>
	private float timer;
	private bool timer_start;
	public GameObject g_dialogues;
	public AudioSource[] dialgues;
	private int dialgue_no;
	public GameObject[] mascot;
	public GameObject ins_text;

	private float start_time = 1.0f;
    private float end_time = 2.0f;


    private float time_act;
    private bool time_change;

    // Use this for initialization
    void Start () {
        
        // Replaces the inspector array with the AudioSources on g_dialogues; indices 0 to 3 are
        // played below, so there must be at least four.
        dialgues = g_dialogues.GetComponents<AudioSource>();
    }

	void FixedUpdate () {


        
        if (timer_start) {
			// Inside FixedUpdate, Time.deltaTime gives the fixed step, so the timer grows once per
			// physics step and Update only reads it.
			timer += Time.deltaTime;
		}
	}
	void Update () {

		if (Animation_Algae.anim_stop) {
			dialgues [0].Play ();
            print("ss");
			timer_start = true;
			Animation_Algae.anim_stop = false;
		}
		if (timer > 3.5f && timer < 4.0f) {
			ins_text.SetActive (true);
			LeanTween.alpha (algae_objects [0], 1.0f, 1.0f);
			algae_objects [0].GetComponent<Collider2D> ().enabled = true;

		} 
		else if(timer >8.0f && timer <9.0f){
            print("animator diable");
			mascot [0].GetComponent <Animator>().enabled = false;
			mascot [1].GetComponent <Animator>().enabled = false;
            mascot[2].GetComponent<Animator>().enabled = false;

		}

		if (Animation_Algae.local_anim_stop) {

			mascot [0].GetComponent <Animator>().enabled = false;
			mascot [1].GetComponent <Animator>().enabled = false;
            mascot[2].GetComponent<Animator>().enabled = false;

            print("stop brfore sun");
			Animation_Algae.local_anim_stop = false;
		} else if (timer >= 8.5f && timer <8.6f) {
			timer_start = false;
			timer = 9.0f;
		}

        // Inputs
        if (Input.GetMouseButtonUp(0) && Play_pause.pause_bool == false)
		{
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);              // casting mouse ray into the physics system for checking collider objects and returns RaycastHit.

            // The icon answers only after dialogue 0 has ended, and hiding it stops it from being
            // hit again.
            if (hit.collider != null && hit.collider.tag == "glass_icon" && dialgues[0].isPlaying == false)
            {                                                                       // hit.collider will return true if there is a collider that hits
                print("glass");
                hit.collider.gameObject.SetActive(false);
                algae_objects[1].SetActive(true);

            }
            else if (hit.collider != null && hit.collider.gameObject == algae_objects[1])
                glass_filled = true;

            else if (hit.collider != null && hit.collider.tag == "sun" && dialgues[2].isPlaying == false)
            {
                // Answers only while dialogue 2 is silent; disabling the sun's collider makes this
                // branch run once.
                ins_text.SetActive (false);

				mascot [0].GetComponent <Animator>().enabled= true;

                mascot [2].GetComponent <Animator>().enabled = true;
                print("aaa" + mascot[2].GetComponent<Animator>().enabled);
				dialgues [3].Play ();
                hit.collider.enabled = false;

                LeanTween.alpha(algae_objects[4], 1.0f, 1.0f);
                algae_objects[5].GetComponent<SpriteRenderer>().color = new Color(255, 255, 0, 255);
                algae_objects[2].GetComponent<SpriteRenderer>().sprite = glass_fill[1];
                Invoke("delay",17f);
              
                
                

            }

        }

       
        // Static flag set by the tap on the glass above; it is cleared here so the move and
        // dialogue fire once and the timer restarts from 9.0.
        if (glass_filled == true)
        {
            // Disabling the box collider stops further taps on the glass, and the tweens move it
            // to x 160, y 130 over one second.
            ins_text.SetActive (false);
            mascot [0].GetComponent <Animator>().enabled= true;
            mascot [1].GetComponent <Animator>().enabled= true;
            mascot [2].GetComponent <Animator>().enabled= true;
            algae_objects [1].GetComponent<SpriteRenderer>().sprite = glass_fill [0];
            algae_objects[1].GetComponent<BoxCollider2D>().enabled = false;
            LeanTween.moveY(algae_objects[1], 130.0f, 1.0f);
            LeanTween.moveX(algae_objects[1], 160.0f, 1.0f);
            glass_filled = false;
            timer_start = true;
            timer = 9.0f;
            print(timer_start + "ss" + timer);
            Animation_Algae.anim_play = true;
            dialgues[1].Play();

            
        }

        if (timer > 19.0f && timer < 20.0f)
        {
            // The position is copied first so the replacement appears where the tween left the
            // glass.
            algae_objects[2].transform.localPosition = algae_objects[1].transform.localPosition;
            algae_objects[1].SetActive(false);
            algae_objects[2].SetActive(true);
        }
        else if (timer > 22.0f && timer < 23.0f)
        {
            mascot[0].GetComponent<Animator>().enabled = false;
            mascot[1].GetComponent<Animator>().enabled = false;
            mascot[2].GetComponent<Animator>().enabled = false;
            print("dialgue 2 finish");
            
        }
        else if (timer >= 24.0f && timer < 27.0f && !dialgues[2].isPlaying)
        {
            print("sunalpha");
            mascot[1].GetComponent<Animator>().enabled = true;
            mascot[2].GetComponent<Animator>().enabled = true;
            // This window is three seconds long; the dialogue and the tweens start once in it, and
            // not again while the dialogue plays.
            dialgues[2].Play();
          
            LeanTween.scale(algae_objects[2], new Vector3(1.6f, 1.6f, 0f), 1.0f);
             LeanTween.alpha(algae_objects[3], 1.0f, 1.0f);
            }
        else if (timer > 37.0f && timer < 38.0f)
        {
            // Stopping the timer at 0 means no window fires again until the timer is restarted.
            algae_objects[3].GetComponent<Collider2D>().enabled = true;
            mascot[0].GetComponent<Animator>().enabled = false;
            mascot[1].GetComponent<Animator>().enabled = false;
            mascot[2].GetComponent<Animator>().enabled = false;
            ins_text.GetComponent<TextMesh>().text = "Tap on sun";
            ins_text.SetActive(true);
            print("last animator off");
            timer_start = false;
            timer = 0;
        }


    }

    /// <summary>
    /// Called by name through Invoke 17 s after the sun tap; shows the second current_next object
    /// and hides the first.
    /// </summary>
    void delay()
    {
        current_next[1].SetActive(true);
        current_next[0].SetActive(false);
    }


}
