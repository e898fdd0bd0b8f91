/*
 * Drives one draggable piece in two algae tasks, chosen by the item string: in the colour task one
 * green piece is the right answer and purple, black and blue are wrong, while in the pond task an
 * algae piece must be released on the pond. Every instance shares the static scores, mistake
 * counts and completion flag, so a drop on one piece can lock the others. Start resets the round,
 * OnMouseUp judges a release by raycasting under the cursor, Update plays the wrong-colour
 * sequences from a timer and snaps pieces home, and delay or delay2 hand over to the next
 * assessment five seconds after the task ends.
 */
using UnityEngine;
using System.Collections;

public class Al_Object_drag : MonoBehaviour {
	public static int score =0;
	private bool flag=true;
	private AudioSource[] au1;
		/// <summary>
		/// Shared by all colour pieces: each finished wrong-colour sequence adds one, and at three
		/// Update ends the task; Start on any instance resets it to zero.
		/// </summary>
		public static int a1_mistake=0;
        /// <summary>
        /// Counts wrong releases of the algae piece; OnMouseUp stops raising it at three, and
        /// unlike a1_mistake it is not reset in Start.
        /// </summary>
        public static int ases2_mistake  = 0;
        public GameObject next_assess, current_assess;
        public static int as2score;
        public ParticleSystem stars;
        /// <summary>
        /// Seconds since a wrong drop on the green target; advanced in FixedUpdate only while
        /// timer_star is set, and read by the colour sequences in Update.
        /// </summary>
        float timer=0;
        bool timer_star=false;
        /// <summary>
        /// Mark which wrong-colour sequence runs on this piece; OnMouseUp sets one and clears the
        /// other two.
        /// </summary>
        bool bad_purple=false, bad_black=false, bad_blue=false;
        /// <summary>
        /// Set by a correct green drop; Update then turns off the collider of every piece whose
        /// item is not algae.
        /// </summary>
        public static bool completed=false;
        /// <summary>
        /// Index 0 is the finished view, index 7 is hidden while a sequence runs and restored at
        /// its end, and the pairs 1-2, 3-4 and 5-6 are the two stages for purple, black and blue.
        /// </summary>
        public GameObject[] algae_colors;
        
        public string item = string.Empty;
		bool one_time=true;
		void Start(){
            timer_star = false; completed = false;
            timer = 0; a1_mistake = 0;
            bad_purple = false;
            bad_black = false;
            bad_blue = false;
            // colideron enables this piece's collider eight seconds after Start.
            StartCoroutine(colideron());
            au1 = GetComponents<AudioSource>();
        }
        void FixedUpdate()
        {
            if (timer_star)
            {
                timer += Time.deltaTime;
            }
        }
		// Update is called once per frame
		void Update () {
            // Each wrong colour released on the green target adds one to count_c, so three such
            // drops lock this piece.
            if (Assessment_controller.count_c == 3)
            {
                GetComponent<Collider2D>().enabled = false;
            }
            if (completed && item != "algae")
            {
                GetComponent<Collider2D>().enabled = false;
            }
            // When a third wrong sequence finishes, the first instance whose Update sees the count
            // resets it to zero, hides itself, shows the finished view at index 0 and schedules
            // delay2 five seconds later; resetting first keeps the other pieces from repeating
            // this.
            if (a1_mistake == 3)
            {
                algae_colors[7].SetActive(false);
                algae_colors[0].GetComponent<AudioSource>().enabled = false;
                a1_mistake = 0;                
                gameObject.SetActive(false);
                algae_colors[0].SetActive(true);
                Invoke("delay2", 5);
            }
            // Plays the purple sequence against the timer while this sprite stays hidden: at 0.5 s
            // stage 1 replaces index 7, at 2.4 s stage 2 replaces stage 1, and at 3.2 s index 7
            // returns, the collider is re-enabled, one mistake is counted and the timer stops at
            // zero, so the last band runs once per drop.
            if (bad_purple)
            {
                if (item == "purple")
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    if (timer > 0.1 && timer < 2f)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        algae_colors[7].SetActive(false);
                        algae_colors[1].SetActive(true);
                    }
                    else
                    {
                        if (timer >= 2 && timer < 3f)
                        {
                            algae_colors[1].SetActive(false);
                            algae_colors[2].SetActive(true);
                        }
                        else
                        {
                            if (timer >= 3 && timer < 4f)
                            {
                                algae_colors[2].SetActive(false);
                                algae_colors[7].SetActive(true);

                                GetComponent<Collider2D>().enabled = true;
                                gameObject.SetActive(true);
                                print("bad color");
                                a1_mistake++;
                                timer_star = false;
                                timer = 0;
                            }
                        }
                    }
                }                
            }
            // Same three bands as purple with stages 3 and 4, except the first band starts after
            // 0.2 s and the collider is not turned off during it.
            if (bad_black)
            {
                if (item == "black")
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    if (timer > 0.2 && timer < 2f)
                    {
                        algae_colors[7].SetActive(false);
                        algae_colors[3].SetActive(true);
                    }
                    else
                    {
                        if (timer >= 2 && timer < 3f)
                        {
                            algae_colors[3].SetActive(false);
                            algae_colors[4].SetActive(true);
                        }
                        else
                        {
                            if (timer >= 3 && timer < 4f)
                            {
                                algae_colors[4].SetActive(false);
                                algae_colors[7].SetActive(true);

                                GetComponent<Collider2D>().enabled = true;
                                
                                print("bad color");
                                a1_mistake++;
                                timer_star = false;
                                timer = 0;
                            }
                        }
                    }
                }
            }
            // Same pattern as black, with stages 5 and 6.
            if (bad_blue)
            {
                if (item == "blue")
                {
                    gameObject.GetComponent<SpriteRenderer>().enabled = false;
                    if (timer > 0.2 && timer < 2f)
                    {
                        algae_colors[7].SetActive(false);
                        algae_colors[5].SetActive(true);
                    }
                    else
                    {
                        if (timer >= 2 && timer < 3f)
                        {
                            algae_colors[5].SetActive(false);
                            algae_colors[6].SetActive(true);
                        }
                        else
                        {
                            if (timer >= 3 && timer < 4f)
                            {
                                algae_colors[6].SetActive(false);
                                algae_colors[7].SetActive(true);
                                print("bad color");

                                GetComponent<Collider2D>().enabled = true;

                                a1_mistake++;
                                timer_star = false;
                                timer = 0;
                            }
                        }
                    }
                }
            }
			// flag asks for a snap back to the item's start position; it starts true so the first
			// Update places the piece, and OnMouseUp sets it again after a release that misses the
			// target. An item matching none of the cases leaves flag set.
			if(flag)
			{
				// initial position setting of object
                if (item == "green")
                {
					transform.localPosition =new Vector3(-634F,-189.4F,0);
					flag=false;
                }
				
				if(item=="purple")
                {
					transform.localPosition =new Vector3(-496.26F,-334.8F,0);
					flag=false;
                }
				
				if(item=="black")
                {
					transform.localPosition =new Vector3(-630.3F,-480.8F,0);
					flag=false;
                }
				
				if(item=="blue")
                {
					transform.localPosition =new Vector3(-768.73F,-336.1F,0);
					flag=false;
                }

                if (item == "algae")
                {
                    // initial position setting of object
                    print("true" + ases2_mistake);
                    transform.localPosition = new Vector3(0, 0, 0);
                    flag=false;
                }
			}
		}
		/// <summary>
		/// Unity calls this when the mouse button is released after being pressed on this piece's
		/// collider; nothing is judged while the game is paused.
		/// </summary>
		void OnMouseUp()
		{
            if (Play_pause.pause_bool == false)
            {
                // A zero-direction cast only tests the point under the cursor, so hits holds a
                // collider lying there, if any.
                RaycastHit2D hits = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hits.collider != null)
                {
                    // sustainable algae task
                    if (item == "green")
                    {
                        if (hits.collider.tag == "green")
                        {
                            print("sssasass");
                            // Hides the sprites of indices 2 to 7 before switching to the finished
                            // view.
                            for (int f = 2; f <= 7; f++)
                            {
                                algae_colors[f].GetComponent<SpriteRenderer>().enabled = false;
                                print("aaswesa");
                            }
                            gameObject.SetActive(false);
                            algae_colors[7].SetActive(false);
                            algae_colors[0].SetActive(true);
                            // A green drop sets the score and the colour task's mark to 1 and
                            // ends the task after five seconds.
                            score = 1;
                            Assessment_controller.Algae_assess_marks[0] = 1f;
                            completed = true;
                            Invoke("delay", 5);
                            // The stars burst at the target's x and y, 15 units lower in z.
                            stars.transform.position = new Vector3(hits.collider.transform.position.x, hits.collider.transform.position.y, hits.collider.transform.position.z - 15);
                            stars.Play();
                        }
                        else
                        {
                            // A green piece released off the target plays its error sound and
                            // snaps home; no mistake is counted.
                            GetComponent<AudioSource>().Play();
                            flag = true;
                        }
                    }
                    // if user inserted purple object
                    else if (item == "purple")
                    {
                        // A wrong colour counts only when released on the green target: count_c
                        // goes up, this colour's sequence flag is set, the timer starts, and the
                        // piece moves onto the target one unit higher in z.
                        if (hits.collider.tag == "green")
                        {
                            print("green_purple");
                            Assessment_controller.count_c++;
                            print("count c" + Assessment_controller.count_c);
                            bad_blue = false; bad_black = false;
                            bad_purple = true;
                            timer_star = true;

                            transform.position = new Vector3(hits.collider.transform.position.x, hits.collider.transform.position.y, hits.collider.transform.position.z + 1);
                        }
                        else
                        {
                            GetComponent<AudioSource>().Play();
                            flag = true;
                        }
                    }
                    // if user inserted black object
                    else if (item == "black")
                    {
                        // Same as purple, starting the black sequence.
                        if (hits.collider.tag == "green")
                        {
                            Assessment_controller.count_c++;
                            print("count c" + Assessment_controller.count_c);
                            bad_blue = false;
                            bad_black = true; bad_purple = false;
                            timer_star = true;

                            transform.position = new Vector3(hits.collider.transform.position.x, hits.collider.transform.position.y, hits.collider.transform.position.z + 1);
                        }
                        else
                        {
                            GetComponent<AudioSource>().Play();
                            flag = true;
                        }
                    }
                    // if user inserted blue object
                    else if (item == "blue")
                    {
                        if (hits.collider.tag == "green")
                        {
                            // Here count_c is printed before it is raised, unlike the purple and
                            // black branches.
                            print("count c" + Assessment_controller.count_c);
                            bad_blue = true;
                            bad_black = false; bad_purple = false;
                            timer_star = true;
                            Assessment_controller.count_c++;

                            transform.position = new Vector3(hits.collider.transform.position.x, hits.collider.transform.position.y, hits.collider.transform.position.z + 1);
                        }
                        else
                        {
                            GetComponent<AudioSource>().Play();
                            flag = true;
                        }
                    }
                    // sustainable pond task
                    else if (item == "algae")
                    {
                        // algae is inserted in the pond 
                        if (hits.collider.tag == "pond")
                        {
                            // score will increse
                            as2score = 1;
                        }
                        // othewise mistake increse also the mistake will not exceed from 3
                        else
                        {
                            // simple sound will play while mistakes are below 3
                            if (ases2_mistake < 3)
                            {
                                // For example, misses one to three each play the first AudioSource
                                // and raise the count to 3; from the fourth miss on, the piece
                                // only snaps home silently.
                                au1[0].Play();
                                print("s" + ases2_mistake);
                                ases2_mistake++;
                                flag = true;
                            }
                            else
                            {
                                if (ases2_mistake == 3)
                                {
                                    flag = true;
                                }
                            }
                        }
                    }

                }
            }
		}

        /// <summary>
        /// Swaps the current assessment panel for the next, resets count_c, sets algae_index to 1
        /// and raises assessment_complete.
        /// </summary>
        void delay()
        {
            print("delay called");
            next_assess.SetActive(true);
            current_assess.SetActive(false);
            Assessment_controller.count_c = 0;
            Assessment_controller.algae_index = 1;
            Assessment_controller.assessment_complete = true;
          

        }
        /// <summary>
        /// Same hand-over as delay, reached when three wrong colours end the task; it leaves the
        /// colour task's mark at index 0 untouched.
        /// </summary>
        void delay2()
        {
            print("delay called");
            Assessment_controller.count_c = 0;
            next_assess.SetActive(true);
            current_assess.SetActive(false);
            Assessment_controller.algae_index = 1;
            Assessment_controller.assessment_complete = true;
           

        }

        /// <summary>
        /// Both branches wait eight seconds and then enable this piece's collider, whatever the
        /// item.
        /// </summary>
        IEnumerator colideron()
        {
            print("colidrcal");
            if (item == "algae")
            {
                yield return new WaitForSeconds(8);
                print("ss");
                gameObject.GetComponent<Collider2D>().enabled = true;
              
            }
            else
            {
                yield return new WaitForSeconds(8);
                print("ss1");
                gameObject.GetComponent<Collider2D>().enabled = true;
            }
            
        }
		}
