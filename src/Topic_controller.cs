/*
 * Drives the topic menu by keeping one instantiated prefab in current_topic and swapping it as the
 * user moves from the unit list into unit 1's sub-topic screen and its animal or plant lists.
 * points records the depth: 0 is the unit list, 1 the sub-topic screen, 2 the animal list and 3
 * the plant list. subtopic names the open screen, and Escape and the Back collider both use points
 * to choose the screen to return to. Choosing a leaf topic writes Data_passing fields and loads a
 * scene, and loading_bool then blocks further input.
 */
using UnityEngine;
using System.Collections;

public class Topic_controller : MonoBehaviour {
	public GameObject[] topics;
	public static bool chapter_complete=false;
	public ParticleSystem p;
	public GameObject[] done_tick;
	public GameObject[] sub_topics;
	public GameObject[] classification;
	public GameObject current_topic;
	private AudioSource click_sound;
	public bool loading_bool;
	public GameObject loading;
	public GameObject sub_topic;
	private bool not_subtopic=true;
	private AsyncOperation async;
	private bool ones_bool=true;
	public int points;
	public string subtopic=string.Empty;
	void Awake(){

	}
	/// <summary>
	/// The first topics prefab is shown with points at 0 and subtopic empty, so the first click
	/// goes to the unit-list branch.
	/// </summary>
	void Start () {
		loading_bool=false;
		click_sound=GetComponent<AudioSource>();
		Application_controller.click_enabled=true;
		current_topic=Instantiate(topics[0],topics[0].transform.position,Quaternion.identity) as GameObject;
	}

// Update is called once per frame
	void Update () {
		// Escape goes up one level, as the Back button does.
		if(Input.GetKeyUp(KeyCode.Escape)&&!loading_bool){
			// Going back from depth 1 rebuilds the list for Data_passing.unit rather than
			// topics[0]. Clearing subtopic returns clicks to the unit-list branch.
			if(points==1){ // back topic to start in unit 1
				points=0;
				Destroy(current_topic);
				subtopic=string.Empty;
				Data_passing.level_load_inf=true;
				current_topic=Instantiate(topics[Data_passing.unit],topics[Data_passing.unit].transform.position,Quaternion.identity) as GameObject;
			}else if(points==2){
				points=1;
				Destroy(current_topic);
				current_topic=Instantiate(sub_topics[0],sub_topics[0].transform.position,Quaternion.identity) as GameObject;
			}else if(points==3){
				points=1;
				Destroy(current_topic);
				current_topic=Instantiate(sub_topics[0],sub_topics[0].transform.position,Quaternion.identity) as GameObject;
			}
		}
		// Clicks count only when the shared click flag is on, the game is not paused and no scene
		// is loading. The raycast has a zero direction, so it hits only colliders under the cursor
		// point.
		if(Input.GetMouseButtonUp(0)&&Application_controller.click_enabled&&!Play_pause.pause_bool&&!loading_bool){
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			// Leaf choices store the topic in Data_passing statics and start loadlevel. Algae is
			// matched by tag and the other entries by collider name.
			if( subtopic=="u1t1"){ // check sub topic of the unit 1
				if(hit.collider!=null && hit.collider.tag=="T_Algae"){ // check the topic is selected
					PlayerPrefs.SetInt("play_again1",1);
					PlayerPrefs.Save();
					click_sound.Play();
					print("algae"); // print for the checking
					Data_passing.current_sub_topic="algae";
					Data_passing.topic=0;
					StartCoroutine(loadlevel());
				}else if(hit.collider!=null&&hit.collider.name=="Bacteria"){
					print("bact");
					PlayerPrefs.SetInt("play_again",1);
					PlayerPrefs.Save();
					Data_passing.current_sub_topic="bact";
					Data_passing.topic=1;
					StartCoroutine(loadlevel());
				}
				else if(hit.collider!=null&&hit.collider.name=="plant"){
					print("plant");
					points=3;
					// Choosing plant sets depth 3 and disables every child collider. It also hides
					// the first child of each child that has a collider, and fades every sibling
					// except plant before delay_plant slides plant up.
					classification[0]=current_topic.transform.FindChild("main topics").gameObject;
					for(int i=0;i<classification[0].transform.childCount;i++){
						if( classification[0].transform.GetChild(i).gameObject.GetComponent<Collider2D>()!=null){
							classification[0].transform.GetChild(i).gameObject.GetComponent<Collider2D>().enabled=false;
							classification[0].transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
						}
						if(classification[0].transform.GetChild(i).gameObject.name!="plant"){
							LeanTween.alpha(classification[0].transform.GetChild(i).gameObject,0,0.5f);
						}
					}
					StartCoroutine(delay_plant());
				}
				else if(hit.collider!=null&&hit.collider.name=="animal"){
					// The animal branch mirrors the plant branch, with depth 2 and delay_animal.
					points=2;
					classification[0] = current_topic.transform.FindChild ("main topics").gameObject;
					for (int i = 0; i < classification[0].transform.childCount; i++) {
						if (classification [0].transform.GetChild (i).gameObject.GetComponent<Collider2D> () != null) {
							classification [0].transform.GetChild (i).gameObject.GetComponent<Collider2D> ().enabled = false;
							classification [0].transform.GetChild (i).transform.GetChild (0).gameObject.SetActive (false);
						}
						if (classification [0].transform.GetChild (i).gameObject.name != "animal") {
							LeanTween.alpha (classification [0].transform.GetChild (i).gameObject, 0, 0.5f);
						}
					}
						StartCoroutine (delay_animal ());
					
				}else if(hit.collider!=null&&hit.collider.name=="vertibrates"){
					PlayerPrefs.SetInt("play_again2",1);
					PlayerPrefs.Save();
					Data_passing.current_sub_topic="vertibrates";
					Data_passing.topic=2;
					// Vertebrates also replaces the assessment marks with a new five-entry array
					// and resets their index to 0 before loading.
					Assessment_controller.topic_assess_marks=new float[5];
					Assessment_controller.index=0;
					StartCoroutine(loadlevel());

				}
				else if(hit.collider!=null&&hit.collider.name=="fungi"){
					PlayerPrefs.SetInt("play_again3",1);
					PlayerPrefs.Save();
					Data_passing.current_sub_topic="fungi";
					loading.SetActive(true);
					// Fungi sets no topic number and loads scene1 synchronously, skipping the
					// activity scene.
					Application.LoadLevel("scene1"); // directly load fungi comic no activity

				}
				else if(hit.collider!=null&&hit.collider.name=="plants_classification"){ // starts classification
					Data_passing.current_sub_topic="plants";
					Data_passing.topic=3;
					StartCoroutine(loadlevel());

				}
				else if(hit.collider!=null&&hit.collider.name=="animal_class"){
					Data_passing.current_sub_topic="ac";
					Data_passing.topic=5;
					StartCoroutine(loadlevel());
				}
				else if(hit.collider!=null&&hit.collider.name=="invertibrates"){
					Data_passing.current_sub_topic="inv";
					Data_passing.topic=6;
					StartCoroutine(loadlevel());
				}
				else if(hit.collider!=null&&hit.collider.name=="Flowring"){
					Data_passing.current_sub_topic="fl";
					Data_passing.topic=7;
					StartCoroutine(loadlevel());
				}
			}
			// On the unit list, a u1-tagged collider opens the unit 1 sub-topic screen at depth 1
			// and hides the particle system, while t1 loads its activity directly.
			if (subtopic == string.Empty) {
				if(hit.collider!=null&&hit.collider.tag=="u1"){
					click_sound.Play();
					Destroy(current_topic);
					points=1;
					subtopic="u1t1";
					not_subtopic=false;
					current_topic=Instantiate(sub_topics[0],sub_topics[0].transform.position,Quaternion.identity) as GameObject;
					classification[0] = current_topic.transform.FindChild ("main topics").gameObject;
					p.gameObject.SetActive(false);
				}else if(hit.collider!=null && hit.collider.name=="t1"){
					subtopic=string.Empty;
					Data_passing.current_sub_topic="t1";
					Data_passing.topic=4;
					StartCoroutine(loadlevel()); // other topic comics
				}
			}else if(hit.collider!=null&&hit.collider.name=="Back"){ // button back
				if(points==1){ // after single topic
					points=0;
					Destroy(current_topic);
					current_topic=Instantiate(topics[Data_passing.unit],topics[Data_passing.unit].transform.position,Quaternion.identity) as GameObject;
					subtopic=string.Empty;
					Data_passing.level_load_inf=true;
				}else if(points==2){
					points=1;
					Destroy(current_topic);
					current_topic=Instantiate(sub_topics[0],sub_topics[0].transform.position,Quaternion.identity) as GameObject;

				}else if(points==3){
					points=1;
					print("3");
					Destroy(current_topic);
					current_topic=Instantiate(sub_topics[0],sub_topics[0].transform.position,Quaternion.identity) as GameObject;
				}
			}
		}
	}
	IEnumerator loadlevel(){ // level loadung 
		loading.SetActive(true);
		loading_bool=true; // no more clicks or Escape while the scene loads
		// Yielding the AsyncOperation resumes the coroutine only after loading ends. loading_bool
		// stays true meanwhile, since nothing in this class sets it back to false after Start.
		async = Application.LoadLevelAsync("activity"); // direct to activity
		print("progress"+async.progress);
		yield return async;
	}
	IEnumerator delay_animal(){
		// The animal entry slides to local y 593 over one second while its list children are
		// enabled. The one-second wait lets the slide finish before each child and its first child
		// fade to full alpha.
		LeanTween.moveLocalY(classification[0].transform.FindChild("animal").gameObject,593,1); // first move animal to top
		classification[1] =current_topic.transform.FindChild("animal").gameObject; // find in the current the list image
		for (int i = 0; i < classification [1].transform.childCount; i++) {
			classification [1].transform.GetChild (i).gameObject.SetActive(true); // enbable the list images
		}
		yield return  new WaitForSeconds(1);
		for (int i = 0; i < classification [1].transform.childCount; i++) {
			LeanTween.alpha (classification[1].transform.GetChild(i).gameObject, 1, 0.5f); // alpha transpncy 1
			LeanTween.alpha (classification [1].transform.GetChild (i).transform.GetChild (0).gameObject, 1, 0.5f); // alpha of frame 
		}


	}
	IEnumerator delay_plant(){ // same for plant also
		LeanTween.moveLocalY( classification[0].transform.FindChild("plant").gameObject,593,1);
		// Unlike the animal list, the plant list sits in a separate plants child, which must be
		// activated before its children.
		classification[2] =current_topic.transform.FindChild("plants").gameObject;
		classification[2].SetActive(true);
		for(int i=0;i<classification[2].transform.childCount;i++){
			classification[2].transform.GetChild(i).gameObject.SetActive(true);
		}
		yield return  new WaitForSeconds(1);
		for(int i=0;i<classification[2].transform.childCount;i++){
			LeanTween.alpha(classification[2].transform.GetChild(i).gameObject,1,0.5f);
			LeanTween.alpha(classification[2].transform.GetChild(i).transform.GetChild(0).gameObject,1,0.5f);
		}
	}
}
