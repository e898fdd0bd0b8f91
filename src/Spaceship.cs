/*
 * Runs a timed spaceship intro. After a four-second coroutine delay, the shared state becomes 1,
 * which starts a timer t that FixedUpdate advances. Update then steps through fixed windows of t:
 * it plays audio, shows the rays, starts the mascot animation, swaps the ship sprite, and shrinks
 * the ship. Finally it hands over to the activity object and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class Spaceship : MonoBehaviour {
	private float t;
	private bool timer_start;
	public GameObject act_alg;
	public GameObject spacechip;
	public GameObject[] mascot;
	public GameObject rays;
	public Sprite spaceship_mas;
	public GameObject[] space_fire;
	public static int spaceship_states=0;
	private Animator m;
	private AudioSource[] space_audio;
	void Start () {
		StartCoroutine(start_delay());
		print(PlayerPrefs.GetString("username"));

	}
	void FixedUpdate(){
		if(timer_start){
			t+=Time.deltaTime;
		}
	}
	// Update is called once per frame
	void Update () {
	
	       if(spaceship_states==1){
			spacechip.SetActive(true);
			space_audio=spacechip.GetComponents<AudioSource>();
			timer_start=true;
			// Playing the first clip moves the state to 2, so this block stops rerunning. The
			// timer keeps counting because timer_start stays true.
			if(space_audio[0].isPlaying==false&& t>1 && t<3){
				print("audio");
				space_audio[0].Play();
				spaceship_states=2;
			}
			spacechip.GetComponent<Animator>().enabled=true;
		}
		if(t>6&& t<7.5f){ // show the rays
			rays.SetActive(true);
		}else if(t>=7.5f&&t<9){ // astronaut rotate
			     mascot[0].GetComponent<Animator>().enabled=true;
			space_audio[0].Stop();
		}else if(t>=9 && t<15){//stop turns the spaceship animation and set the spaceship sprite

			print("rrfcdfa");
			spacechip.GetComponent<Animator>().enabled=false;
			spacechip.GetComponent<SpriteRenderer>().sprite=spaceship_mas;
			rays.SetActive(false);
		}
		if(t>=10 && t<16){
			LeanTween.moveLocalY(spacechip,300,0.3f);
			print("move down");

		}
		if(t>=11f && t<11.3f){ // scale down the spaceship
			spacechip.transform.localScale=new Vector2(0.1f,0.1f);// make it more smaller
			if(space_audio[1].isPlaying==false&& t<11.2f){
				space_audio[1].Play();
			}
		}
		// Deactivating this object stops Update and FixedUpdate, so this final window acts only
		// once.
		if(t>=13 && t<15){ // delay before go to activity
			spacechip.SetActive(false);
			act_alg.SetActive(true);
			gameObject.SetActive(false);
			timer_start=false;
		}
	}
	void delay(){
		act_alg.SetActive(true);
		gameObject.SetActive(false);
		spaceship_states=0;
	}
	IEnumerator start_delay(){
		yield return new WaitForSeconds(4);
		mascot[4].SetActive(false);
		spaceship_states=1;
	}



}
