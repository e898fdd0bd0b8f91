/*
 * Checks each frame for a left click on the collider named fly, using the same pointer raycast as
 * the other screens, and only prints a message when it finds one.
 */
using UnityEngine;

public class ScreenFour : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

        if (hit.collider != null && hit.collider.gameObject != null)
        {
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "fly") 
            {
                print("clicked");

            }
        }
    }
}
