/*
 * Drives a pollution lesson. Left clicks are raycast in 2D, and the collider's tag decides whether
 * to switch scenes, start animations or count taps. The counts are checked every frame to open the
 * next dialogue or scene. Animation events in script_chapter4 set the static flags collider_on,
 * collider and collider_wood and raise count_lastScene and endChapter_count, which control when
 * tap groups come back and when the chapter ends.
 */
using UnityEngine; 

public class chapter4_main : MonoBehaviour {

	public GameObject boat;
	public GameObject sewage_pipe;
	public GameObject industrial_pipe;
	public GameObject car;
	public GameObject chimnney;
	public GameObject wood;
	public GameObject fish;
	public GameObject earth;
	public GameObject earth1;
	public GameObject ice_melting;
	public GameObject scene_5point1;
	public GameObject dialogue11;
	public GameObject dialogue12;
	public GameObject optionScreen_dialogue;
	public GameObject dialogue5;
	public GameObject scene6;
	public GameObject scene_4;
	public GameObject scene_5;
	public GameObject scene_9;
	public GameObject scene_18;
	public GameObject scene_6point1;
	public GameObject Scene21;
	public GameObject Scene22;
	public GameObject Scene25;
	public GameObject Summary;
	public GameObject bio_scene;
	public GameObject nonbio_scene;
	public GameObject text;
	public GameObject text_chim;
	public GameObject text_car;
	public GameObject text_wood;
	/// <summary>
	/// Set true when the fish is tapped; this class never clears it.
	/// </summary>
	public static bool check = false;

	private Animator boatanim;
	private Animator sewageanim;
	private Animator industrialanim;
	private Animator caranim;
	private Animator smokeanim;
	private Animator fireanim;
	private Animator fishanim;
	private Animator earthanim;
	private Animator earth1anim;
	private Animator meltanim;
	private AudioSource optionScreen_audio;
	private AudioSource dialogue25;

	public static int count_lastScene = 0;
	public static int endChapter_count = 0;
	/// <summary>
	/// count tallies boat, sewage and industrial taps (goal 3), air_count tallies car and chimney
	/// (goal 2), wood_count tallies wood (goal 1), and waste_count tallies bio and nonbio.
	/// </summary>
	private int count;
	private int air_count;
	private int wood_count;
	private int waste_count;

	/// <summary>
	/// collider_on unlocks the water taps, collider the air taps and collider_wood the wood tap;
	/// collider_wood being false also hides dialogue12.
	/// </summary>
	public	static bool collider_on = false;
	public	static bool collider = false;
	public	static bool collider_wood = false;


	void Start () {
		boatanim = boat.GetComponent<Animator>();
		sewageanim = sewage_pipe.GetComponent<Animator>();
		industrialanim = industrial_pipe.GetComponent<Animator>();
		caranim = car.GetComponent<Animator>();
		smokeanim = chimnney.GetComponent<Animator>();
		fireanim = wood.GetComponent<Animator>();
		fishanim = fish.GetComponent<Animator>();
		earthanim = earth.GetComponent<Animator>();
		earth1anim = earth1.GetComponent<Animator>();
		meltanim = ice_melting.GetComponent<Animator>();
		optionScreen_audio = optionScreen_dialogue.GetComponent<AudioSource>();
		dialogue25 = Scene21.GetComponent<AudioSource>();

	}

	// Update is called once per frame
	void Update () {
		// A zero-direction ray hits only the collider under the pointer, so one click matches one
		// tag.
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if (hitInfo.collider != null)
			{
				// Topic picks are ignored while the option screen narration plays. Each picked
				// topic is greyed to half brightness and its collider is disabled so it can't be
				// picked twice.
				if (hitInfo.collider.tag == "air" && !optionScreen_audio.isPlaying)
				{   
					scene_4.SetActive(false);
					scene_9.SetActive(true);
					hitInfo.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
					hitInfo.collider.enabled = false;
					text_car.SetActive(true);
					text_chim.SetActive(true);
				}
				
				if (hitInfo.collider.tag == "water" && !optionScreen_audio.isPlaying)
				{   
					scene_4.SetActive(false);
					scene_5.SetActive(true);
					hitInfo.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
					hitInfo.collider.enabled = false;
				}
				
				if (hitInfo.collider.tag == "land" && !optionScreen_audio.isPlaying)
				{   
					scene_4.SetActive(false);
					scene_18.SetActive(true);
					hitInfo.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
					hitInfo.collider.enabled = false;
				}
				
				// Each water polluter disables its own collider when tapped, so count reaches 3
				// only after three distinct taps.
				if (hitInfo.collider.tag == "boat")
				{
					boatanim.enabled = true;
					count++;
					print(count);
					boat.GetComponent<Collider2D>().enabled = false;
				}   

				if (hitInfo.collider.tag == "sewage")
				{
					sewageanim.enabled = true;
					count++;
					print(count);
					sewage_pipe.GetComponent<Collider2D>().enabled = false;
				}   

				if (hitInfo.collider.tag == "industrial")
				{
					industrialanim.enabled = true;
					count++;
					print(count);
					industrial_pipe.GetComponent<Collider2D>().enabled = false;
				} 

				// Car and chimney each add one to air_count. When both are tapped (2), dialogue11 is
				// shown.
				if (hitInfo.collider.tag == "car")
				{
					caranim.enabled = true;
					air_count++;
					car.GetComponent<Collider2D>().enabled = false;
					text_car.SetActive(false);
				} 

				if (hitInfo.collider.tag == "chimnney")
				{
					smokeanim.enabled = true;
					air_count++;
					chimnney.GetComponent<Collider2D>().enabled = false;
					text_chim.SetActive(false);
				} 

				if (hitInfo.collider.tag == "wood")
				{
					fireanim.enabled = true;
					wood_count++;
					wood.GetComponent<Collider2D>().enabled = false;
					dialogue11.SetActive(false);
					text_wood.SetActive(false);
				} 

				// The fish keeps its collider, so it can be tapped again; each tap sets playback
				// speed to 1.
				if (hitInfo.collider.tag == "fish")
				{
					fishanim.enabled = true;
					fishanim.speed = 1;
					check = true;
				} 

				if (hitInfo.collider.tag == "earth")
				{
					earthanim.enabled = true;
				} 

				if (hitInfo.collider.tag == "earth1")
				{
					earth1anim.enabled = true;
					meltanim.enabled = true;
				} 

				// Bio and nonbio each add one to waste_count. Together with count_lastScene at 2, this
				// returns to the topic screen.
				if (hitInfo.collider.tag == "bio" && !dialogue25.isPlaying)
				{
					Scene21.SetActive(false);
					bio_scene.SetActive(true);
					hitInfo.collider.enabled = false;
					hitInfo.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
					waste_count ++;
				}  

				if (hitInfo.collider.tag == "nonbio" && !dialogue25.isPlaying)
				{
					Scene21.SetActive(false);
					nonbio_scene.SetActive(true);
					hitInfo.collider.enabled = false;
					hitInfo.collider.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
					waste_count ++;
				}  
			}
		}
		// waste_count is reset so this runs once per pair. The static count_lastScene is not reset here.
		if (count_lastScene == 2 && waste_count == 2)
		{
			Scene21.SetActive(false);
			Scene22.SetActive(false);
			Scene25.SetActive(false);
			scene_4.SetActive(true);
			waste_count = 0;
		}

		// The check is equality, so Summary appears at exactly 4 and is re-activated every frame
		// while the value stays 4.
		if (endChapter_count == 4)
		{
			scene_4.SetActive(false);
			Summary.SetActive(true);
		}


		// Example: with collider_on true, the third water tap makes count 3. This shows
		// scene_5point1 and clears both values, so the re-enable block below stays off until
		// collider_on is set again.
		if (collider_on && count == 3)
		{
			scene_5point1.SetActive(true);
			text.SetActive(false);
			collider_on = false;
			count =0;
		}

		// Clearing collider together with air_count keeps this block and the re-enable block below
		// from rerunning until an animation event sets collider again.
		if (collider && air_count == 2)
		{
			dialogue11.SetActive(true);
			collider = false;
			air_count = 0;
		}

		// wood_count is never reset in this class, so after the wood tap dialogue12 stays on while
		// collider_wood is true.
		if (collider_wood && wood_count == 1)
		{
			dialogue12.SetActive(true);
		}

		if (!collider_wood)
		{
			dialogue12.SetActive(false);
		}

		// Runs every frame while the flag is set and the tally is 0. It hides dialogue5, shows the
		// hint text and keeps the three water colliders enabled until the first tap.
		if (collider_on && count == 0)
		{
		    dialogue5.SetActive(false);
			text.SetActive(true);
			boat.GetComponent<Collider2D>().enabled = true;
			sewage_pipe.GetComponent<Collider2D>().enabled = true;
			industrial_pipe.GetComponent<Collider2D>().enabled = true;
		}

		if (collider && air_count == 0)
		{
			car.GetComponent<Collider2D>().enabled = true;
			chimnney.GetComponent<Collider2D>().enabled = true;
		}

		if (collider_wood && wood_count == 0)
		{
			wood.GetComponent<Collider2D>().enabled = true;
		}

	}

}
