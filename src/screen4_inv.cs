/*
 * Waits 25 s after Start before click_act accepts taps. A tap on the collider named "fly" while
 * the game is not paused hides texdt, disables that collider and shows next. It then starts
 * start_delay2, which swaps current for next2 15 s later and cu for ne 50 s after that.
 */
using UnityEngine;
using System.Collections;

public class screen4_inv : MonoBehaviour
{

	public bool click_act;
	public GameObject current,next,next2,texdt,cu,ne;

	void Start () 
	{
		StartCoroutine (start_delay ());
	}
	

	void Update () 
	{
		if (Input.GetMouseButtonUp (0) && click_act && Play_pause.pause_bool == false)
		{
			Vector2 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (pos, Vector2.zero);

			if (hit.collider != null)
			{
				if (hit.collider.name == "fly")
				{
					print ("fly");
					texdt.SetActive (false);
					// Disabling the hit collider stops a second tap from starting start_delay2
					// again.
					hit.collider.enabled = false;
					next.SetActive (true);
					StartCoroutine (start_delay2 ());
				}
			}
		}
	}
	IEnumerator start_delay()
	{
		yield return new WaitForSeconds (25f);
		print ("click acitive");
		click_act = true;
	}
	IEnumerator start_delay2()
	{
		yield return new WaitForSeconds (15f);
		print ("afterv 15 sec");
		current.SetActive (false);
		next2.SetActive (true);
		yield return new WaitForSeconds (50f);
		cu.SetActive(false);
		ne.SetActive (true);
	}
}
