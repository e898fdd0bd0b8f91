/*
 * Sets up this chapter's topic buttons once, in a coroutine started by Start, from the 0/1 flags
 * in Data_passing.topic_status. If topic 1 is unfinished, master is shown for 46 s first;
 * otherwise the wait is 0.1 s. Then chapter1[8] and chapter1[9] unlock or complete based on groups
 * of statuses, and completing the last group sets Topic_controller.chapter_complete. A loop
 * enables the buttons of unfinished topics and disables finished ones while showing their first
 * child.
 */
using UnityEngine;
using System.Collections;

public class topic_lock : MonoBehaviour 
{
	public GameObject[] chapter1;
	public GameObject master;


	void Start () 
	{
		StartCoroutine (level_locking ());
	}
	

	void Update () 
	{
		
	}

	IEnumerator level_locking()
	{
		if (Data_passing.topic_status [1] == 0) 
		{
			master.SetActive (true);
			yield return new WaitForSeconds (46f);
			master.SetActive (false);
		} 
		else 
		{
			yield return new WaitForSeconds (0.1f);
		}

		// chapter1[8] unlocks once topic 3 is done and is marked finished once topics 4, 5 and 6
		// are all done; the finished check runs second, so it wins.
		if (Data_passing.topic_status [3] == 1)
		{ 
			chapter1 [8].GetComponent<Collider2D> ().enabled = true;
			chapter1 [8].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
		}
		if (Data_passing.topic_status [4] == 1 && Data_passing.topic_status [5] == 1 && Data_passing.topic_status [6] == 1)
		{
			chapter1 [8].GetComponent<Collider2D> ().enabled = false;
			chapter1 [8].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			chapter1[8].transform.GetChild(0).gameObject.SetActive(true);
		}

		// chapter1[9] follows the same pattern: it unlocks on topic 6 and finishes on topics 7 and
		// 8.
		if (Data_passing.topic_status [6] == 1)
		{ 
			chapter1 [9].GetComponent<Collider2D> ().enabled = true;
			chapter1 [9].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
		}
		if (Data_passing.topic_status [7] == 1 && Data_passing.topic_status [8] == 1 )
		{
			chapter1 [9].GetComponent<Collider2D> ().enabled = false;
			chapter1 [9].GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f);
			chapter1[9].transform.GetChild(0).gameObject.SetActive(true);
			print ("chapter complete");
			Topic_controller.chapter_complete = true;
		}

		// status[i] drives chapter1[i-1]; for example, status[3] == 1 turns chapter1[2]'s collider
		// off and shows its child. Status values other than 0 or 1 leave the button untouched.
		for (int i = 1; i < 9; i++) 
		{


			if (Data_passing.topic_status [i] == 0) 
			{
				chapter1 [i-1].GetComponent<Collider2D> ().enabled = true;
				// A sprite with alpha 0 keeps alpha 0 with a white tint, and any other sprite is
				// reset to opaque white.
				if (chapter1 [i-1].GetComponent<SpriteRenderer>().color.a == 0) 
				{
					chapter1 [i-1].GetComponent<SpriteRenderer>().color =new Color(1,1,1, 0f);
				} 
				else 
				{
					chapter1[i-1].GetComponent<SpriteRenderer>().color = new Color (1f, 1f, 1f);
				}
			}

			else if (Data_passing.topic_status [i] == 1) 
			{
				chapter1 [i-1].GetComponent<Collider2D> ().enabled = false;
				print("col off"+chapter1 [i-1].GetComponent<Collider2D> ().enabled);
				if (chapter1 [i-1].GetComponent<SpriteRenderer>().color.a == 0) 
				{
					chapter1 [i-1].GetComponent<SpriteRenderer>().color =new Color(1f,1f,1f, 0f);
					chapter1[i-1].transform.GetChild(0).gameObject.SetActive(true);
					print("alpha");
				} 
				else
				{
					chapter1[i-1].GetComponent<SpriteRenderer>().color =new Color(1f,1f,1f);
					chapter1[i-1].transform.GetChild(0).gameObject.SetActive(true);
				}
			}
		
	}
	}
}
