/*
 * Scores one drag-to-pond assessment step. When this dragged object stays inside a trigger tagged
 * "pond", it plays the pond's sound, floats up 135 units while scaling to 1.2, disables its
 * collider and calls delay 5 s later to swap current_assess for next_assess.
 * Al_Object_drag.ases2_mistake is shared with the drag script and reset to 0 in Start. When it
 * reaches 3, Update ends the attempt through algae, which parks the object and records a mark of
 * 0. A pond drop made before that awards Algae_assess_marks[1] = 1 and plays the stars.
 */
using UnityEngine;

public class oncoll : MonoBehaviour 
{
	public ParticleSystem stars;
	public GameObject next_assess;
	public GameObject current_assess;
	/// <summary>
	/// All AudioSources on this object; index 1 is played on success, so at least two are required.
	/// </summary>
	AudioSource[] au1;

	void Start () 
	{
		au1 = GetComponents<AudioSource> ();
		Al_Object_drag.ases2_mistake = 0;
	}
	
	// Update is called once per frame

	void Update()
	{
		if (Al_Object_drag.ases2_mistake == 3) 
		{
			gameObject.GetComponent<Collider2D> ().enabled = false;
			print ("col");
			Invoke ("algae", 2);
			// Moving the count to 4 keeps this block from repeating. The pond branch treats 3 or 4
			// as a failed attempt and resets the count to 0 without awarding a mark.
			Al_Object_drag.ases2_mistake = 4;
		}
	}
	/// <summary>
	/// This fires on every physics step while the objects overlap; each branch disables the
	/// collider so the scoring runs once.
	/// </summary>
	void OnTriggerStay2D (Collider2D other)
	{


		print ("sss");
		if (other.GetComponent<Collider2D> ().tag == "pond") 
		{
			other.GetComponent<AudioSource>().Play();
			if (Al_Object_drag.ases2_mistake == 4 || Al_Object_drag.ases2_mistake == 3) 
			{
				float m=gameObject.transform.localPosition.y;
				print("eprint e");
				LeanTween.moveLocalY (gameObject, m+135, 3f);
				LeanTween.scale (gameObject, new Vector3 (1.2f, 1.2f, 0f), 3f);
				gameObject.GetComponent<Collider2D> ().enabled = false;
				Invoke ("delay", 5f);
				Al_Object_drag.ases2_mistake = 0;
			} 
			else 
			{
				Assessment_controller.Algae_assess_marks [1] = 1f;
				au1 [1].Play ();
				float m=gameObject.transform.localPosition.y;
				LeanTween.moveLocalY (gameObject, m+135, 3f);

				LeanTween.scale (gameObject, new Vector3 (1.2f, 1.2f, 0f), 3f);
				float k=gameObject.transform.localPosition.y;
				stars.transform.position = new Vector3 (gameObject.transform.localPosition.x, k, 500);
				stars.Play ();
				gameObject.GetComponent<Collider2D> ().enabled = false;
				Invoke ("delay", 5f);
			}
		} 
		else 
		{
			print ("ss");
		}
	}
	void delay2()
	{
		print ("delay called");
		next_assess.SetActive (true);
		current_assess.SetActive (false);
		Assessment_controller.algae_index = 1;
		Assessment_controller.assessment_complete = true;
	}
	void delay()
	{
		print ("delay called");
		next_assess.SetActive (true);
		current_assess.SetActive (false);
		Assessment_controller.algae_index = 1;
		Assessment_controller.assessment_complete = true;
	}
	void algae()
	{
		gameObject.GetComponent<Al_Object_drag> ().enabled = false;
		// Stops dragging, puts the object at the fixed local position (-246, -280, 0), records 0
		// and moves on after 3 s.
		gameObject.transform.localPosition = new Vector3 (-246, -280, 0);
		Assessment_controller.Algae_assess_marks [1] = 0f;
		print ("pond");
		Invoke ("delay", 3f);
	}
}
