/*
 * Drags the camera sideways while the left mouse button is held, moving opposite to the mouse's X
 * axis and limited to x between -28 and 5827, then coasts it to a stop after release.
 * cam_move_bool gates both dragging and coasting.
 */
using UnityEngine;
using System.Collections;

public class Camra_move_mouse : MonoBehaviour {

	float speed = 0.2f;
	float speed1 = 0.2f; 
	float stop_speed = 2;

	private Vector3 screenPoint;
	private Vector3 offset;
	public static bool cam_move_bool;

	// Use this for initialization
	void Start () {
		cam_move_bool = true;

	
	}
	
	// Update is called once per frame
	void Update () {
	
		// speed1 scales with Time.time, the seconds since startup, so the step grows the longer
		// the game runs; e.g. speed 2 at 30 s gives a 60-unit step.
		speed1 = speed*Time.time;
		if (Input.GetMouseButton (0) && cam_move_bool == true) {
			float translation = Input.GetAxis ("Mouse X");
			
			if (translation > 0) {
				if (transform.position.x >-28) {
					transform.Translate (Vector3.left * speed1);
					// speed ramps by 0.2 per dragged frame until it nears 2, and nothing in this
					// class lowers it.
					if (speed < 2) {
						speed = speed + 0.2f;
					}
				}
			} else {
				if (translation < 0) {
					if (transform.position.x < 5827) {
						transform.Translate (Vector3.right * speed1);
					
						if (speed < 2) {
							speed = speed + 0.2f;
						}
					}
				}
			} 
		} else if (Input.GetMouseButtonUp (0) && cam_move_bool == true) {

			StartCoroutine (smooth_speed ());
		}
	}
	IEnumerator smooth_speed()
	{
		// Direction is read once at release; e.g. stop_speed 2 drops 0.09 per frame and the loop
		// ends after 23 frames.
		float translation = Input.GetAxis ("Mouse X");
					stop_speed = speed;
					// stop_speed is lowered every frame, so the loop ends at a bound or after a
					// release with no sideways move too.
					while (stop_speed > 0) {
						stop_speed = stop_speed - 0.09f;
						if (translation <0) {
							if (transform.position.x < 5827) {
								print ("dd");
								transform.Translate (Vector3.right * Time.time * stop_speed);
							}
						} else {
							if (translation > 0) {
								if(transform.position.x >-28)
								{
									transform.Translate (Vector3.left * Time.time * stop_speed);
								}
								
							}
						}

						
						yield return null;
					}
	}
}
