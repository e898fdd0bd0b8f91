/*
 * Swaps summary panels on a release over the object named strip: panels 1 and 3 hide and 2 and 4
 * show, so bg_screen needs at least five entries.
 */
using UnityEngine;

public class summary_script : MonoBehaviour {

	public GameObject[] bg_screen;
	
	void Start () {
		bg_screen [0].SetActive(true);
	}
	
	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
			if(hit.collider != null){
				if(hit.collider.name=="strip"){
					bg_screen[1].SetActive(false);
					bg_screen[2].SetActive(true);
					bg_screen[3].SetActive(false);
					bg_screen[4].SetActive(true);
				}
			}
		}	
	}
}
