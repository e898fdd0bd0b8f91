/*
 * Runs a plant-growth activity. A "sure" tap swaps scenes[0] for scenes[1], the learner picks a
 * bean or maize seed, then taps water, sun and air. Once all three are counted, the chosen plant's
 * growth animation replaces its seed. Seed taps wait for dialogue16 to finish, and the chosen
 * plant's collider is enabled only after dialogue18 ends.
 */
using UnityEngine; 
using System.Collections.Generic; 
using System.Collections;

public class condition_script : MonoBehaviour {

	public GameObject[] scenes;
	public GameObject[] objects;
	public GameObject bean, maize, seed_bean, seed_maize;
	public GameObject water_obj, sun_obj, air_obj, water_anim, sun_anim, air_anim, bean_anim, maize_anim;
	public GameObject anim_off;
	private int count;
	private bool one_time;
	private bool one_time1;
	private bool one_time2;
	private bool	water;
	private bool	sun;
	private bool	air;
	private bool	bean_check;
	private bool	maize_check;
	public static bool audio_play = false;
	private AudioSource[] dialogues;
	private AudioSource dialogue16;
	private AudioSource dialogue18;
	private AudioSource dialogue19;
	public GameObject dialogue17;


	void Start () {
		// Audio is found by child position: child 2's first AudioSource is dialogue16, and that
		// child's children 4 and 11 give dialogue18 and dialogue19. Reordering the hierarchy
		// changes which sources are used.
		dialogues = transform.GetChild(2).gameObject.GetComponents<AudioSource>();
		dialogue16 = dialogues[0];
		dialogue18 = transform.GetChild(2).gameObject.transform.GetChild(4).gameObject.GetComponent<AudioSource>();
		dialogue19 = transform.GetChild(2).gameObject.transform.GetChild(11).gameObject.GetComponent<AudioSource>();
	}

	void Update () {
		if (Input.GetMouseButtonUp (0) && !Play_pause.pause_bool) {
			RaycastHit2D hitInfo = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
			if (hitInfo.collider != null && hitInfo.collider.tag == "sure")
			{
				print("sure");
				scenes[0].SetActive(false);
				scenes[1].SetActive(true);
			}


			// Both seeds show objects[0] and hide objects[3] and objects[4]; bean adds objects[1],
			// maize adds objects[2]. Both play dialogue17.
			if (hitInfo.collider != null && hitInfo.collider.tag == "beanseed" && !dialogue16.isPlaying)
			{
				objects[3].SetActive(false);
				objects[4].SetActive(false);
				objects[0].SetActive(true);
				objects[1].SetActive(true);
				dialogue17.GetComponent<AudioSource>().Play();
				bean_check = true;
				audio_play = true;
			}

			if (hitInfo.collider != null && hitInfo.collider.tag == "maizeseed" && !dialogue16.isPlaying)
			{
				objects[3].SetActive(false);
				objects[4].SetActive(false);
				objects[0].SetActive(true);
				objects[2].SetActive(true);
				dialogue17.GetComponent<AudioSource>().Play();
				maize_check = true;
				audio_play = true;
			}


			// These taps only set flags; the blocks below handle them in the same frame.
			if (hitInfo.collider != null && hitInfo.collider.tag == "water")
			{
				water = true;
			}

			if (hitInfo.collider != null && hitInfo.collider.tag == "sun")
			{
				sun = true;
			}


			if (hitInfo.collider != null && hitInfo.collider.tag == "air")
			{
				air = true;
			}
		}
		
		// audio_play is raised when a seed is chosen. Once dialogue18 ends, the chosen seed's
		// collider is enabled and the flag is consumed.
		if (!dialogue18.isPlaying && audio_play && bean_check)
		{
			bean.GetComponent<Collider2D>().enabled = true;
			audio_play = false;
		}
		
		if (!dialogue18.isPlaying && audio_play && maize_check)
		{
			maize.GetComponent<Collider2D>().enabled = true;
			audio_play = false;
		}

		// Each element disables its own collider, so count rises once per element: water, sun and
		// air together make 3. Each one also stops the shared anim_off Animator.
		if (water)
		{
			water_obj.GetComponent<Collider2D>().enabled = false;
			anim_off.GetComponent<Animator>().enabled = false;
			water_anim.SetActive(true);
			water = false;
			print("counter" + count);
			count ++;
		}

		if (sun)
		{
			sun_obj.GetComponent<Collider2D>().enabled = false;
			anim_off.GetComponent<Animator>().enabled = false;
			sun_anim.SetActive(true);
			sun = false;
			print("counter" + count);
			count ++;
		}

		if (air)
		{
			air_obj.GetComponent<Collider2D>().enabled = false;
			anim_off.GetComponent<Animator>().enabled = false;
			air_anim.SetActive(true);
			air = false;
			print("counter" + count);
			count ++;
		}
		
		// With count at 3, clearing the seed's check makes this run once; count itself stays 3.
		if (count == 3 && bean_check)
		{
			print("bean_checked");
			anim_off.GetComponent<Animator>().enabled = false;
			water_obj.GetComponent<Collider2D>().enabled = false;
			sun_obj.GetComponent<Collider2D>().enabled = false;
			air_obj.GetComponent<Collider2D>().enabled = false;
			bean_check = false;
			bean_anim.SetActive(true);
			seed_bean.SetActive(false);

		}

		if (count == 3 && maize_check)
		{
			print("maize_checked");
			anim_off.GetComponent<Animator>().enabled = false;
			water_obj.GetComponent<Collider2D>().enabled = false;
			sun_obj.GetComponent<Collider2D>().enabled = false;
			air_obj.GetComponent<Collider2D>().enabled = false;
			maize_check = false;
			maize_anim.SetActive(true);
			seed_maize.SetActive(false);

		}

		// Called from Update, so a new waiting coroutine starts each frame. Each one enables the
		// collider on objects[0]'s first child 15 seconds later.
		StartCoroutine ("waiting");

	}

	/// <summary>
	/// Hides maize_anim; nothing in this class calls it.
	/// </summary>
	void last_dialogue() 
	{
		print("dialogues");
		maize_anim.SetActive(false);
	}

	IEnumerator waiting()
	{
		yield return new WaitForSeconds(15);
		objects[0].transform.GetChild(0).GetComponent<Collider2D>().enabled = true;
	}

}
