/*
 * Runs a two-phase vertebrate activity. First the player drags five animals from their bubbles
 * onto matching habitat colliders. Then the player taps each placed animal to zoom in and hear its
 * dialogue. Update polls mouse releases, raycasts at the pointer and routes the hit by collider
 * name to starting a drag, Drag_drop, the explore taps or the Next buttons. count_vert holds the
 * phase: it counts successful drops, and once it reaches 5 it is set to -1, which unlocks the
 * explore taps. The coroutine start_delay1 runs the intro wait, the zoom-in dialogue or the
 * zoom-out, choosing by zoom_out and count_vert, while start_delay gates most input as these run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class vertibrates_act : MonoBehaviour
{
    /// <summary>
    /// Index 0 plays on a counted drop and index 1 on a drop that sends the animal back, in the
    /// order of the AudioSource components on this object.
    /// </summary>
    private AudioSource[] sounds;
    public GameObject scene_zoom;
    public GameObject play_again;
    /// <summary>
    /// Static, set by Drag_drop when the frog is released over colider_name_ver[5]; it picks that
    /// collider as the snap target and is cleared after the counted drop.
    /// </summary>
    public static bool hit_frog;
    public GameObject[] v_objects;
    public GameObject[] bubles;
    public GameObject pa;
	public GameObject current;
	public bool[] count_1st;
    /// <summary>
    /// Index of the animal left fully visible while zoomed in; start_delay1 fades every other
    /// v_objects entry out and back in.
    /// </summary>
    private int obj_n;
    public int d_n;  //selecting dialgue
    public GameObject assess_object;
    /// <summary>
    /// True from picking an animal out of its bubble until a drop counts; while true no bubble can
    /// be picked and a release goes to Drag_drop.
    /// </summary>
    private bool drag_bool;
    public GameObject next_objectv;
    public float score;
    /// <summary>
    /// The bubble's local position captured at pick-up, used to send the animal back after a drop
    /// that does not count.
    /// </summary>
    private Vector3 init_pos;
    /// <summary>
    /// Static; Drag_drop overwrites it from OverlapPoint on every call and clears it after a
    /// counted drop.
    /// </summary>
    public static bool hit_bool = false;
    public GameObject[] colider_name_ver;
    private int obj_number;
    /// <summary>
    /// Counts counted drops from 0; at 5 Update starts the explore phase and sets it to -1, which
    /// both start_delay1 and the explore taps test for.
    /// </summary>
    private int count_vert;
	/// <summary>
	/// Number of distinct animals tapped in the explore phase; at 5 next_objectv is shown.
	/// </summary>
	private int explored_count;
	/// <summary>
	/// Input gate: false while the intro, Dailogues_method or a zoom-in dialogue runs, set true as
	/// each finishes.
	/// </summary>
	public bool start_delay;
    public GameObject[] dialgues;
	/// <summary>
	/// Chooses the branch of start_delay1: set by Next2 and cleared at the end of the zoom-out.
	/// </summary>
	private bool zoom_out;
    public GameObject text_in;

    // Use this for initialization
    void Start()
    {
		// One flag per animal, so explored_count counts each animal's first visit only once, however
		// often it is tapped.
		count_1st = new bool[5];
        sounds = GetComponents<AudioSource>();
        score = v_objects.Length;
		// With count_vert 0 and zoom_out false this takes the intro path, keeping input blocked
		// for 84 seconds while dialgues[0] is up; the argument is not read there.
		StartCoroutine (start_delay1 (0));
        text_in.GetComponent<Renderer>().sortingOrder = 6;
        // Only bubles from index 10 up get sorting order 3; these are the entries shown at pick-up
        // and hidden by Drag_drop.
        for (int b = 10; b < bubles.Length; b++)
        {
            bubles[b].GetComponent<Renderer>().sortingOrder = 3;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The fifth counted drop moves count_vert from 4 to 5, this block fires, and because it
        // sets -1 at its end it runs only once.
        if (count_vert == 5)
        {          
            print("complete");
            // Fades bubles from index 5 up to five below the end of the array.
            for(int k=5;k<bubles.Length-5;k++)
                LeanTween.alpha(bubles[k], 0f, 0.5f);
            text_in.GetComponent<TextMesh>().text = string.Empty;
            text_in.GetComponent<TextMesh>().text = "Tap on each animal to explore its features";
            StartCoroutine(Dailogues_method());
            count_vert = -1;
        }
		else if (explored_count == 5) {
			next_objectv.SetActive(true);
		}
		// While the mouse is held, the picked animal follows the pointer.
		if (drag_bool && Input.GetMouseButton(0))
			v_objects[obj_number].transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// All tap handling happens on release, and nothing responds while Play_pause.pause_bool is
		// set.
		if ((Input.GetMouseButtonUp(0))&&(!Play_pause.pause_bool))
        {
            // A zero-direction ray only tests the collider under the pointer.
            RaycastHit2D hit1 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit1.collider != null)
            {
                // The play_again2 preference picks between the play-again object (0) and
                // dialgues[7] with the assessment object (1); any other value shows neither.
                if (hit1.collider.name == "Next" && start_delay)
                {
                    scene_zoom.SetActive(false);
                    if (PlayerPrefs.GetInt("play_again2") == 0)
                    {
                        play_again.SetActive(true);
                    }
                    else if (PlayerPrefs.GetInt("play_again2") == 1)
                    {
                        
                        dialgues[7].SetActive(true);
                        assess_object.gameObject.SetActive(true);
                    }
                }
                else if (hit1.collider.name == "Next2")
                {
                    print("next2");
                    // Next2 is not gated by start_delay, so it is the way out of a zoom-in
                    // dialogue while input is blocked; it runs start_delay1's zoom-out on the last
                    // d_n.
                    pa.SetActive(true);
					if(explored_count>=5){
						next_objectv.SetActive(true);
					}
					zoom_out = true;
					StartCoroutine (start_delay1 (d_n));
                }
                else if (hit1.collider.name == "Next_asses" && start_delay)
                {
                    Application.LoadLevelAsync("Assesment");
                }
            }
                // A separate chain from the buttons above. Each bubble branch sets the animal
                // index, shows one bubles entry from 10 to 14 with its first child drawn at order
                // 6, hides the tapped bubble and shows the animal so Update's drag code moves it.
                if (hit1.collider != null && hit1.collider.name == "goat_buble" && !drag_bool && start_delay)
                {
                    drag_bool = true;
                    obj_number = 0;                    
                    print("goat");
                    bubles[12].SetActive(true);
					bubles[12].transform.GetChild (0).gameObject.GetComponent<Renderer> ().sortingOrder=6;
					current = bubles[obj_number].gameObject;
					current.SetActive (false);
                    v_objects[obj_number].SetActive(true);
                    // Recorded before any move, so a rejected drop can put the animal back.
                    init_pos = bubles[obj_number].gameObject.transform.localPosition;
                }
                else if (hit1.collider != null && hit1.collider.name == "crocodile_buble" && !drag_bool && start_delay)
                {
                    drag_bool = true;
                    obj_number = 1;                    
                    print("croc");
                    bubles[14].SetActive(true);
					bubles[14].transform.GetChild (0).gameObject.GetComponent<Renderer> ().sortingOrder=6;
					current = bubles[obj_number].gameObject;
					current.SetActive (false);
                    v_objects[obj_number].SetActive(true);
                    init_pos = bubles[obj_number].gameObject.transform.localPosition;
                }
                else if (hit1.collider != null && hit1.collider.name == "fish_buble" && !drag_bool && start_delay)
                {
                    drag_bool = true;
                    obj_number = 2;                    
                    print("fish");
                    bubles[11].SetActive(true);
					bubles[11].transform.GetChild (0).gameObject.GetComponent<Renderer> ().sortingOrder=6;
					current = bubles[obj_number].gameObject;
					current.SetActive (false);
                    v_objects[obj_number].SetActive(true);
                    init_pos = bubles[obj_number].gameObject.transform.localPosition;
                }
                else if (hit1.collider != null && hit1.collider.name == "frog_buble" && !drag_bool && start_delay)
                {
                    drag_bool = true;
                    obj_number = 3;                    
                    print("frog");
                    bubles[10].SetActive(true);
					bubles[10].transform.GetChild (0).gameObject.GetComponent<Renderer> ().sortingOrder=6;
					current = bubles[obj_number].gameObject;
					current.SetActive (false);
                    v_objects[obj_number].SetActive(true);
                    init_pos = bubles[obj_number].gameObject.transform.localPosition;
                }
                else if (hit1.collider != null && hit1.collider.name == "peageon_buble" && !drag_bool && start_delay)
                {
                    drag_bool = true;
                    obj_number = 4;                    
                    print("peag");
                    bubles[13].SetActive(true);
					bubles[13].transform.GetChild (0).gameObject.GetComponent<Renderer> ().sortingOrder=6;
					current = bubles[obj_number].gameObject;
					current.SetActive (false);
                    v_objects[obj_number].SetActive(true);
                    init_pos = bubles[obj_number].gameObject.transform.localPosition;
                }
                else if (drag_bool && count_vert!=-1 && start_delay)
                {
                    // With drag_bool true every bubble branch is skipped, so each release while
                    // dragging lands here during the drag phase.
                    Drag_drop();
                }                
                // Explore phase: each tap marks the animal's first visit, stores which animal
                // stays visible and which dialogue opens, hides next_objectv, starts start_delay1
                // and tweens scene_zoom for one second to scale and centre on that animal.
                if (count_vert == -1)
                {
                    if (hit1.collider != null && hit1.collider.name == "croc_c" && start_delay)
                    {
						if (!count_1st [0]) {
							explored_count++;
							count_1st [0] = true;
						}
                        obj_n = 1;
                        obj_number = 1;
                        // d_n is kept so Next2 closes the same dialogue: crocodile uses
                        // dialgues[4], frog 3, pe_c 5, goat 6, fish 2.
                        d_n = 4;
                        next_objectv.SetActive(false);
						StartCoroutine (start_delay1 (4));
                        print("croc_colider");
                        LeanTween.scale(scene_zoom, new Vector2(1.3f, 1.3f), 1f);
                        LeanTween.moveLocal(scene_zoom, new Vector2(-190f, 270f), 1f);
                    }
                    else if (hit1.collider != null && (hit1.collider.name == "frog_c" || hit1.collider.name == "frog_c2") && start_delay)
                    {
						// Both frog colliders share count_1st[1], so tapping either one counts the
						// frog once.
						if (!count_1st [1]) {
							explored_count++;
							count_1st [1] = true;
						}
                        obj_n = 3;
                        d_n = 3;
                        obj_number = 3;
                        next_objectv.SetActive(false);
						StartCoroutine (start_delay1 (3));
                        LeanTween.scale(scene_zoom, new Vector2(1.4f, 1.4f), 1f);
                        LeanTween.moveLocal(scene_zoom, new Vector2(448f, 330f), 1f);
                    }
                    else if (hit1.collider != null && hit1.collider.name == "pe_c" && start_delay)
                    {
						if (!count_1st [2]) {
							explored_count++;
							count_1st [2] = true;
						}
                        obj_n = 4;
                        d_n = 5;
                        obj_number = 4;
                        next_objectv.SetActive(false);
						StartCoroutine (start_delay1 (5));
                        print("croc_colider");
                        LeanTween.scale(scene_zoom, new Vector2(1.3f, 1.3f), 1f);
                        LeanTween.moveLocal(scene_zoom, new Vector2(378f, -448f), 1f);
                    }
                    else if (hit1.collider != null && hit1.collider.name == "goat_c" && start_delay)
                    {
						if (!count_1st [3]) {
							explored_count++;
							count_1st [3] = true;
						}
                        obj_n = 0;
                        d_n = 6;
                        obj_number = 0;
						next_objectv.SetActive(false);
						StartCoroutine (start_delay1 (6));
                        LeanTween.scale(scene_zoom, new Vector2(1.3f, 1.3f), 1f);
                        LeanTween.moveLocal(scene_zoom, new Vector2(-131f, 270f), 1f);
                    }
					else if (hit1.collider != null && hit1.collider.name == "fish_c" && start_delay)
					{
						if (!count_1st [4]) {
							explored_count++;
							count_1st [4] = true;
						}
						obj_n = 2;
						d_n = 2;
						obj_number = 2;
						print ("croc_colider");
						next_objectv.SetActive (false);
						StartCoroutine (start_delay1 (2));
						LeanTween.scale(scene_zoom, new Vector2(1.4f, 1.4f), 1f);
						LeanTween.moveLocal(scene_zoom, new Vector2(148f, 262f), 1f);
					}
                }             
        }
    }
    /// <summary>
    /// Coroutine with three paths, chosen by zoom_out and count_vert: the intro wait, the zoom-in
    /// to dialogue d and the zoom-out from it. With zoom_out false and count_vert neither 0 nor -1
    /// it does nothing.
    /// </summary>
    IEnumerator start_delay1(int d)
    {
		if (!zoom_out) {
			if (count_vert == 0) {
				yield return new WaitForSeconds (84f);
				dialgues [0].SetActive (false);
				text_in.SetActive (true);
				start_delay = true;
			} else if (count_vert == -1) {
				// Zoom-in path: input stays blocked until Next2's zoom-out sets start_delay again.
				start_delay = false;
				for (int i = 0; i < v_objects.Length; i++) {
					if (i != obj_n) {
						LeanTween.alpha (v_objects [i], 0f, 0.4f);
						text_in.SetActive (false);
					}
				}
				yield return new WaitForSeconds (2f);
				dialgues [d].SetActive (true);
				print("d"+dialgues[d].GetComponent<AudioSource>().clip.length);
				// The wait lasts as long as the dialogue's audio clip, so the text appears only
				// after the narration ends.
				yield return new WaitForSeconds(dialgues[d].GetComponent<AudioSource>().clip.length);
				// Children whose names contain "ma" are hidden here and shown again by the
				// zoom-out, so the dialogue opens in the same state next time.
				for(int i=0;i<dialgues[d].transform.childCount;i++){
					if(dialgues [d].transform.GetChild (i).gameObject.name.Contains("ma")){
						dialgues [d].transform.GetChild (i).gameObject.SetActive (false);
					}
				}
                // Tints the explored animal to 80 percent grey.
                v_objects[obj_number].GetComponent<SpriteRenderer>().color = new Color(0.8f,0.8f,0.8f);
				Transform child = dialgues [d].transform.FindChild ("text");
				child.gameObject.SetActive (true);
				pa.SetActive (false);
				for (int i = 0; i < child.transform.childCount; i++) {
					child.transform.GetChild (i).GetComponent<Renderer> ().sortingOrder = 6;
				}
			}

		} else if (zoom_out) {
			// Zoom-out path: undoes the zoom-in for dialogue d, returns scene_zoom to scale 1 at
			// the origin over one second and fades the other animals back in.
			dialgues [d].SetActive (false);
			for (int i = 0; i < dialgues[d].transform.childCount; i++) {                
                if (dialgues[d].transform.GetChild(i).gameObject.name.Contains("ma")){
					dialgues[d].transform.GetChild (i).gameObject.SetActive (true);
				}
			}
			dialgues [d].transform.FindChild ("text").gameObject.SetActive (false);
			LeanTween.scale(scene_zoom, new Vector2(1f, 1f), 1f);
			LeanTween.moveLocal(scene_zoom, new Vector2(0f, 0f), 1f);
			for (int i = 0; i < v_objects.Length; i++) {
				if (i != obj_n) {
					LeanTween.alpha (v_objects [i], 1f, 0.4f);
				}
			}
			// start_delay returns only after the 2-second wait, so taps during the tween are
			// ignored.
			yield return new WaitForSeconds (2f);
			zoom_out = false;
			start_delay = true;
			text_in.SetActive (true);
		}  
    }
    /// <summary>
    /// Runs after the fifth drop: blocks input, shows dialgues[1] after 1 second, and 4 seconds
    /// later re-enables input with the prompt visible.
    /// </summary>
    IEnumerator Dailogues_method()
    {
        start_delay = false;
		yield return new WaitForSeconds (1f);
		dialgues[1].SetActive (true);

        yield return new WaitForSeconds(4f);
        // Already -1 from Update; setting it again keeps the explore phase in force.
        count_vert = -1;
        text_in.SetActive(true);
        start_delay = true;
        print("print active");
    }
    /// <summary>
    /// A release over the animal's habitat (the frog's second one raises hit_frog) counts. A drop
    /// that does not count sends the animal back and plays the wrong-drop sound.
    /// </summary>
    void Drag_drop()
    {
        // Converting to Vector2 drops the camera depth, so OverlapPoint tests in the 2D plane.
        Vector2 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        hit_bool = colider_name_ver[obj_number].GetComponent<Collider2D>().OverlapPoint(p);
        // Only the frog has a second accepted habitat at colider_name_ver[5]; when over it,
        // hit_frog makes that the snap target even if the first also overlaps.
        if (obj_number == 3 && colider_name_ver[5].GetComponent<Collider2D>().OverlapPoint(p)) hit_bool = hit_frog = true;
        if (hit_bool)
        {
            if (hit_frog)
            {
                 v_objects[obj_number].transform.localPosition =colider_name_ver[5].transform.position;
                sounds[0].Play();
                count_vert = count_vert + 1;
                for (int i = 10; i < bubles.Length; i++)
                {
                    bubles[i].SetActive(false);
                }
            }
            else
            {
                 v_objects[obj_number].transform.localPosition = colider_name_ver[obj_number].transform.position;
                sounds[0].Play();
                count_vert = count_vert + 1;
                for (int i = 10; i < bubles.Length; i++)
                {
                    bubles[i].SetActive(false);
                }
            }
            // Turning off the placed animal's collider stops it taking further raycast hits; its
            // bubble was already hidden at pick-up.
            v_objects[obj_number].GetComponent<Collider2D>().enabled = false;
            hit_bool = hit_frog = false;
            drag_bool = false;
        }
        else
        {
            // drag_bool stays true, so the animal follows the pointer again on the next press and
            // the next release retries the drop.
            v_objects[obj_number].gameObject.transform.position = init_pos;
            sounds[1].Play();
        }


    }
}
