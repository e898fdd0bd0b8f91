/*
 * Each frame, this script casts a ray from the mouse pointer into the 2D scene. While the game is
 * not paused, it reacts to a left click on a collider by its name. Clicking "next1" hides the
 * butterfly, shows the ant views, plays the second AudioSource and tweens the ant animation.
 * Clicking "next2" swaps the current screen for the next one.
 */
using UnityEngine;

public class ButtrerflyScript : MonoBehaviour
{

  public GameObject butterfly;
  public GameObject ant;
  public GameObject AntAnim;
  public GameObject masterBF;
  public GameObject masterAnt;
  public GameObject current;
  public GameObject next;
  AudioSource d18, d18extra;


  // Use this for initialization
  void Start()
  {
    // This object needs at least two AudioSource components, because index 1 is the one played on
    // the "next1" click.
    AudioSource[] audios = GetComponents<AudioSource>();
    d18 = audios[0];
    d18extra = audios[1];
    butterfly.SetActive(true);
    ant.SetActive(false);
    masterBF.SetActive(true);
    masterAnt.SetActive(false);
  }

  // Update is called once per frame
  void Update()
  {
    Ray camraRay = Camera.main.ScreenPointToRay(Input.mousePosition);
    // The camera ray's origin and direction give the first 2D collider under the pointer.
    RaycastHit2D hitInfo = Physics2D.Raycast(camraRay.origin, camraRay.direction);

    if (hitInfo.collider != null)
    {
      if (hitInfo.collider.gameObject != null)
      {
        if (!Play_pause.pause_bool)
        {
          if (Input.GetMouseButtonDown(0) && hitInfo.collider.name == "next1")
          {

            butterfly.SetActive(false);
            ant.SetActive(true);
            masterAnt.SetActive(true);
            d18extra.Play();
            // LeanTween moves AntAnim to this position over 5 seconds, starting after a 1-second
            // delay.
            LeanTween.move(AntAnim, new Vector2(-1351, -371), 5f, new object[] { "delay", 1f });
          }
          else if (Input.GetMouseButtonDown(0) && hitInfo.collider.name == "next2")
          {

            current.SetActive(false);
            next.SetActive(true);
          }
        }//Pause     
      }
    }

  }
}
