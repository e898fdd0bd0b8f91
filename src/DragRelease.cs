/*
 * Sends items back to fixed home positions when the mouse button is released, by raycasting at the
 * release point and matching the hit collider's name against ten known items.
 */
using UnityEngine;

public class DragRelease : MonoBehaviour {
	
	
	/// <summary>
	/// Home positions of the ten draggable items, passed as-is to LeanTween.move; changing the
	/// layout means editing these.
	/// </summary>
	private Vector2 mushroomLoc = new Vector2 (-398, 332);
	private Vector2 penLoc = new Vector2 (-21,332);
	private Vector2 breadLoc = new Vector2 (354,332);
	private Vector2 greenTreeLoc = new Vector2 (-369,22);
	private Vector2 pondLoc = new Vector2 (-3,22);
	private Vector2 flowerloc = new Vector2 (369,22);
	private Vector2 imacloc = new Vector2 (-376,-318);
	private Vector2 eggloc = new Vector2 (7,-318);
	private Vector2 seawedloc = new Vector2 (376,-275);
	private Vector2 orangeloc = new Vector2 (-358,-315);
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnMouseUp()
	{
		// OnMouseUp runs on the object where the press started, but this zero-length ray picks
		// whatever collider lies under the release point, so the item that moves can be a
		// different object; items whose collider was disabled on a correct drop are not hit and
		// stay where they were tweened.
		RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		if(hit.collider != null){
			if(hit.collider.name=="mushrooms"){
				LeanTween.move(hit.collider.gameObject, mushroomLoc, 0.5f);
				print ("mushroom place");
				
				
				
			}
			else if(hit.collider.name=="Pen"){
				
				
				
				LeanTween.move(hit.collider.gameObject, penLoc, 0.5f);
				
				
				
				
			}
			else if(hit.collider.name=="bread"){
				
				
				LeanTween.move(hit.collider.gameObject, breadLoc, 0.5f);
				
				
			}
			else if(hit.collider.name=="GreenTree"){
				LeanTween.move(hit.collider.gameObject, greenTreeLoc, 0.5f);
			}
			else if(hit.collider.name=="PondWater"){
				LeanTween.move(hit.collider.gameObject, pondLoc, 0.5f);
			}
			else if(hit.collider.name=="flower"){
				LeanTween.move(hit.collider.gameObject, flowerloc, 0.5f);
			}
			else if(hit.collider.name=="imac"){
				LeanTween.move(hit.collider.gameObject, imacloc, 0.5f);
			}
			else if(hit.collider.name=="egg"){
				LeanTween.move(hit.collider.gameObject, eggloc, 0.5f);
			}
			else if(hit.collider.name=="seawed"){
				LeanTween.move(hit.collider.gameObject, seawedloc, 0.5f);
			}
			else if(hit.collider.name=="orange"){
				LeanTween.move(hit.collider.gameObject, orangeloc, 0.5f);
			}
		}
		
		
	}
	
}
