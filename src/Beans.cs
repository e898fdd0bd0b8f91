/*
 * Resets the chapter-2 instruction flags on start, then waits for an unpaused click on the
 * collider named "beans" to swap objectss[0] for objectss[1] and advance the scene.
 */
using UnityEngine;

public class Beans : MonoBehaviour {
	public GameObject[] objectss;
	// Use this for initialization
	void Start () {
		Animation_events_chap2.insruction_id = 0;
		Animation_events_chap2.inst_bool = true;
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (0)  && Play_pause.pause_bool == false) {
			Vector2 touchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (touchPosition, Vector2.zero);
			if (hit.collider != null) {

				if (hit.collider.name == "beans") {
					Animation_events_chap2.inst_bool = false;
					objectss [0].SetActive (false);
					objectss [1].SetActive (true);
					// Chapter2_main's next Update sees other_bool and calls Scene_switching,
					// unless click_bool is also set that frame.
					Animation_events_chap2.other_bool = true;

				}
			}
		}
	}
}
