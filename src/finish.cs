/*
 * Shows dialogue20 and hides objects[0] through objects[5], so the array needs at least six
 * entries.
 */
using UnityEngine; 

public class finish : MonoBehaviour {
	public GameObject[] objects;
	public GameObject dialogue20;
	void last_dialogue() {
		print("dialogues");
		dialogue20.SetActive(true);
		objects[0].SetActive(false);
		objects[1].SetActive(false);
		objects[2].SetActive(false);
		objects[3].SetActive(false);
		objects[4].SetActive(false);
		objects[5].SetActive(false);
	}
}
