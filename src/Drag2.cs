/*
 * Lets the player drag this object with the mouse while hideMasterFungiDrag.activateClick is set
 * and the game is not paused (Play_pause.pause_bool).
 */
using UnityEngine;

public class Drag2 : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown()
	{
		if (hideMasterFungiDrag.activateClick) {
		// Keeping the press offset makes the object follow the cursor instead of jumping its
		// centre under it.
		offset = gameObject.transform.position -
			Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			Debug.Log(offset);
		}
	}

	void OnMouseDrag()
	{
				if (hideMasterFungiDrag.activateClick && !Play_pause.pause_bool) {
						Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
						Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
						gameObject.transform.position = curPosition;
				}
	}
}
