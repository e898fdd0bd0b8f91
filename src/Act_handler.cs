/*
 * Spawns the prefab picked by Data_passing.topic at startup and turns the main camera off for
 * sub-topics "inv" and "ac". When the left button is released over a collider named "play_again"
 * and Play_pause.pause_bool is false, it destroys that instance, writes a per-topic PlayerPrefs
 * flag and spawns a fresh copy.
 */
using UnityEngine; 

public class Act_handler : MonoBehaviour {
	private GameObject current_activity;
	public GameObject marks_upload;
	public GameObject[] activity;

	// Use this for initialization
	void Start () {

		current_activity = Instantiate (activity [Data_passing.topic], activity [Data_passing.topic].transform.position, Quaternion.identity)as GameObject;
		print (Data_passing.current_sub_topic);

		if(Data_passing.current_sub_topic=="inv" || Data_passing.current_sub_topic=="ac")
		{
			print ("cam off");
			Camera.main.gameObject.SetActive (false);
		}

	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0) && !Play_pause.pause_bool)
		{
			RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			{
				if (hitInfo.collider != null)
				{
					if (hitInfo.collider.name == "play_again")
					{
						Destroy(current_activity); 
						// Topics 0, 1, 2 and 5 each set their own key to 1, and Save writes it at
						// once, before the new instance is created. Any other topic restarts
						// without a flag.
						if (Data_passing.topic == 0)
						{
							PlayerPrefs.SetInt("play_again1", 1);
							PlayerPrefs.Save();
						}
						else if (Data_passing.topic == 1)
						{
							PlayerPrefs.SetInt("play_again", 1);
							PlayerPrefs.Save();
						}
						else if (Data_passing.topic == 2)
						{
							PlayerPrefs.SetInt("play_again2", 1);
							PlayerPrefs.Save();
						}
						else if (Data_passing.topic == 5)
						{
							PlayerPrefs.SetInt("play_again3", 1);
							PlayerPrefs.Save();
						}
						current_activity = Instantiate (activity [Data_passing.topic], activity [Data_passing.topic].transform.position, Quaternion.identity)as GameObject;

					}
				}
			}
		}
	}
}
