/*
 * Returns a released piece to a fixed start point. When the mouse button is released, the script
 * looks for the 2D collider under the pointer. If that collider is named ob1 to ob9, it tweens the
 * object back to StartLoc over half a second.
 */
using UnityEngine;

public class DragRelease1 : MonoBehaviour {
    /// <summary>
    /// World-space target shared by all nine names, so changing it moves every return point at
    /// once.
    /// </summary>
    private Vector2 StartLoc= new Vector2(-6, -334) ;
    // Use this for initialization
    void Start () {
        print("starst");
    }
	
	// Update is called once per frame
	void Update () {

    }
   
    void OnMouseUp()
    {
        // The Vector2 keeps only the x and y of the world point, so the raycast below, with a zero
        // direction, acts as a point test at the pointer.
        Vector2 runtimePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(runtimePosition, Vector2.zero);
        // Nothing happens when the pointer is over empty space or over a collider whose name is
        // not in the list.
        if (hit.collider != null)
        {
            if(hit.collider.name == "ob1")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject,StartLoc,0.5f);
            }
            else if (hit.collider.name == "ob2")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
            else if (hit.collider.name == "ob3")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
            else if (hit.collider.name == "ob4")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
            else if (hit.collider.name == "ob5")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
            else if (hit.collider.name == "ob6")
            {
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
            else if (hit.collider.name == "ob7")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
            else if (hit.collider.name == "ob8")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
            else if (hit.collider.name == "ob9")
            {
                print("move back");
                LeanTween.move(hit.collider.gameObject, StartLoc, 0.5f);
            }
        }
    }
}
