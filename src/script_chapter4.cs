/*
 * Maps an integer event code to a lesson step. Codes 1, 6, 12 and 13 swap current_scene for
 * next_scene. Codes 5, 10, 11 and 12 set chapter4_main's tap flags, and codes 21 and 23 raise its
 * end counters. Other codes do nothing.
 */
using UnityEngine; 

public class script_chapter4 : MonoBehaviour {

	public GameObject current_scene;
	public GameObject next_scene;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	public void animation(int a) 
	{
		// Code 12 both switches scenes and clears collider_wood, which hides dialogue12 in
		// chapter4_main.
		if (a == 1 || a == 12 || a == 13)
		{
			current_scene.SetActive(false);
			next_scene.SetActive(true);
		}

		if (a == 5)
		{
			chapter4_main.collider_on = true;
		}

		if (a == 6)
		{
			current_scene.SetActive(false);
			next_scene.SetActive(true);
		}

		if (a == 10)
		{
			chapter4_main.collider = true;
		}

		if (a == 11)
		{
			chapter4_main.collider_wood = true;
		}

		if (a == 12)
		{
			chapter4_main.collider_wood = false;
		}

		if (a == 21)
		{
			chapter4_main.count_lastScene ++;
			print(chapter4_main.count_lastScene);
		}

		if (a == 23)
		{
			chapter4_main.endChapter_count ++;				
		}
	}
}
