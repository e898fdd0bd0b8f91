/*
 * Runs a yes/no assessment round in which the player answers pairs of buttons under the category
 * in object_name, "living" or "nliving". Each frame, Update first checks whether eight answers
 * have been counted. If so, it shows the category label, plays a sound and sets
 * Assesment.act_complete, and delay clears the label five seconds later. On a mouse release, only
 * while not paused and while the static click flag is true, it raycasts at the cursor and handles
 * y_yellow or n_yellow hits by revealing a sibling marker and disabling both buttons of that pair.
 * An n_yellow hit also takes a point from Assesment.b_score and locks clicks until click_action
 * runs one second later.
 */
using UnityEngine;

public class breng_assessment : MonoBehaviour {
	/// <summary>
	/// Parent of the most recent n_yellow hit; click_action reads it, so it is always set before
	/// that call is scheduled.
	/// </summary>
	private Transform answer_group;
	/// <summary>
	/// Starts false, so answers are ignored until it is set true; the n_yellow path clears it and
	/// click_action sets it back.
	/// </summary>
	public static bool click=false;
	public GameObject text_liv;
	/// <summary>
	/// Counts answered pairs; at 8 the completion block runs once and resets it to 0.
	/// </summary>
	public int counter;
	public string  object_name=string.Empty;
	public GameObject audio_surce;
	void Start () {
	
	}

	void Update () {
	
		// Checked before input each frame; resetting counter to 0 inside keeps the label and sound
		// from repeating every frame.
		if(counter==8)
		{
		if(object_name=="living")
		{
			text_liv.GetComponent<TextMesh>().text="Living Thing";
			Assesment.act_complete=true;
			Invoke("delay",5);
			audio_surce.GetComponent<AudioSource>().Play ();
			counter=0;
			
		}
		else if(object_name=="nliving")
		{
			text_liv.GetComponent<TextMesh>().text="Non-Living Thing";
			audio_surce.GetComponent<AudioSource>().Play ();
			Assesment.act_complete=true;
			Invoke("delay",5);
			counter=0;
		}
		}
		if(Input.GetMouseButtonUp(0)){
			if(Play_pause.pause_bool==false){
			if(click==true){

		
		// A zero-length 2D raycast at the cursor's world point returns whatever collider lies
		// under the pointer, or a hit whose collider is null.
		RaycastHit2D hit=Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
		

		if(object_name=="living")
		{
			if(hit.collider!=null && hit.collider.name=="y_yellow")
			{
				counter++;
				hit.collider.gameObject.GetComponent<AudioSource>().Play ();
				// Disabling the clicked collider and its n_yellow sibling stops the pair being
				// answered twice, so each pair adds exactly one to counter.
				hit.collider.enabled=false;
				foreach(Transform children in hit.collider.transform.parent)
				{
					if(children.name=="yes_green")
					{
						
							children.gameObject.SetActive(true);
						Debug.Log("Found sibling "+children.name);
					}if(children.name=="n_yellow")
					{
						children.gameObject.GetComponent<Collider2D>().enabled=false;
					}
				}
			}
			else if(hit.collider!=null && hit.collider.name=="n_yellow")
			{Assesment.b_score--;
				counter++;
				hit.collider.enabled=false;
				// Blocks all further answers until click_action restores the flag one second
				// later.
				click=false;

				hit.collider.gameObject.GetComponent<AudioSource>().Play ();
				answer_group=hit.collider.transform.parent;
					foreach(Transform children in hit.collider.transform.parent)
					{
						if(children.name=="no_grey")
						{
							
							children.gameObject.SetActive(true);
							Debug.Log("Found sibling "+children.name);
						}if(children.name=="y_yellow")
					{
							print("action performed");
						children.gameObject.GetComponent<Collider2D>().enabled=false;
						}
					}
					Invoke("click_action",1);
			}

		}
		else if(object_name=="nliving")
		{
			if(hit.collider!=null && hit.collider.name=="y_yellow")
			{
				counter++;
				hit.collider.gameObject.GetComponent<AudioSource>().Play ();
				hit.collider.enabled=false;
				foreach(Transform children in hit.collider.transform.parent)
				{
					if(children.name=="yes_green")
					{
						
						children.gameObject.SetActive(true);
						Debug.Log("Found sibling "+children.name);
					}if(children.name=="n_yellow")
					{
						children.gameObject.GetComponent<Collider2D>().enabled=false;
					}
				}
			}
			else if(hit.collider!=null && hit.collider.name=="n_yellow")
			{Assesment.b_score--;
				counter++;
				hit.collider.enabled=false;
				click=false;
				
				hit.collider.gameObject.GetComponent<AudioSource>().Play ();
				answer_group=hit.collider.transform.parent;
				foreach(Transform children in hit.collider.transform.parent)
				{
					if(children.name=="no_grey")
					{
						
						children.gameObject.SetActive(true);
						Debug.Log("Found sibling "+children.name);
					}if(children.name=="y_yellow")
					{
						print("action performed");
						children.gameObject.GetComponent<Collider2D>().enabled=false;
					}
				}
				Invoke("click_action",1);
			}


		}
			}
	}
	}
	}
	/// <summary>
	/// Reveals yes_green in the group of the last n_yellow hit and re-enables answering.
	/// </summary>
	void click_action(){
		
		foreach(Transform children in answer_group)
		{
			if(children.name=="yes_green")
			{
				
				children.gameObject.SetActive(true);
				Debug.Log("Found sibling "+children.name);	}
			
		}
		click=true;
	}
	/// <summary>
	/// Scheduled five seconds after completion to clear the category label.
	/// </summary>
	void delay(){
		text_liv.GetComponent<TextMesh>().text=string.Empty;
	}
}
