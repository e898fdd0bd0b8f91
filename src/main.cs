/*
 * Plays a timed intro of four scene objects in turn, then hides the play/pause control and shows
 * the planet object. Start launches the sequence coroutine, and Update lets a click on a collider
 * named "skip" jump to the same end state at any point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class main : MonoBehaviour
{
    public GameObject scene1;
    public GameObject scene2;
    public GameObject scene3;
    public GameObject scene4;
    public GameObject planet;
    public GameObject playpause;
    void Start()
    {
        StartCoroutine(ActivationRoutine());
    }

    // Update is called once per frame
    void Update()
    {
      // Clicks count only while the static pause flag on Play_pause is false.
      if (Input.GetMouseButtonUp(0) && (!Play_pause.pause_bool))
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                if (hit.collider != null && hit.collider.name == "skip")
                {
                    // Stops the sequence so that its later steps cannot re-enable scenes after the
                    // skip.
                    StopAllCoroutines();
                    scene1.SetActive(false);
                    scene2.SetActive(false);
                    scene3.SetActive(false);
                    scene4.SetActive(false);
                    playpause.SetActive(false);
                    planet.SetActive(true);
                }
                    
            }        
    }

   IEnumerator ActivationRoutine() {
       // Unskipped timing: scene1 stays 17 s, scene2 32 s, scene3 5 s and scene4 5.5 s, so the
       // planet appears 59.5 s after Start.
       yield return new WaitForSeconds(17f);
       scene1.SetActive(false);
       scene2.SetActive(true);
       yield return new WaitForSeconds(32);
       scene2.SetActive(false);

       scene3.SetActive(true);
       yield return new WaitForSeconds(5);
       scene3.SetActive(false);
       print("hello");
       scene4.SetActive(true);
       yield return new WaitForSeconds(5.5f);
        scene4.SetActive(false);

        playpause.SetActive(false);
       planet.SetActive(true);
   }
}
