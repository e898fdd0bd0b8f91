/*
 * Drives a seed-labelling screen. After 180 seconds, a coroutine stops the labels' Animator, shows
 * every label child with its collider enabled, and plays this object's audio. On each mouse
 * release while not paused, it raycasts at the pointer. Tapping a named part shows its explanation
 * text, greys the matching label child and marks the part as tapped. Once all six parts are
 * marked, Update shows the next button, and tapping "Next" sets Animation_events_chap2.other_bool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class scene9_chap3 : MonoBehaviour
{
  public GameObject labels;
  public GameObject label_explanation;
  private int labels_tap_total;
  /// <summary>
  /// Holds one 0-or-1 flag per label child, by child order: 0 Radicle, 1 Endosperm, 2 Cotyledon, 3
  /// Seed Coat, 4 Plumule, 5 Micropyle.
  /// </summary>
  private int[] labels_tap;
  public GameObject next_button;


  // Use this for initialization
  void Start()
  {
    labels_tap_total = 0;
    labels_tap = new int[6];
    StartCoroutine(tap_on_labels());
  }

  // Update is called once per frame
  void Update()
  {
    // Recomputed from zero every frame, so the total ranges from 0 to 6. For example, tapping
    // Radicle three times plus four other parts gives 5, and the button stays hidden.
    labels_tap_total = 0;
    for (int i = 0; i <= 5; i++)
    {
      labels_tap_total += labels_tap[i];
    }
    print(labels_tap_total);

    if (labels_tap_total == 6)
    {
      next_button.SetActive(true);
    }

    if (Input.GetMouseButtonUp(0) && !Play_pause.pause_bool)
    {
	    
      //This will convert the screen to a reference that can be used in this script - the mouse position
      Vector2 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

      // A zero direction makes the raycast test only colliders at the point under the pointer.
      RaycastHit2D hit = Physics2D.Raycast(touchPosition, Vector2.zero);

      if (hit.collider != null)
      {
        if (hit.collider.name == "Next")
        {
          Animation_events_chap2.other_bool = true;

        }
        else if (hit.collider.name == "Seed Coat")
        {

          label_explanation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Seed Coat is the hard outer covering of the seed.";
          // The grey tint marks this label as visited and stays after further taps.
          labels.transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
          // The guard keeps repeated taps on the same part from raising its flag above 1, which
          // the sum of 6 depends on.
          if (labels_tap[3] == 0)
          {
            labels_tap[3] += 1;
          }


        }
        else if (hit.collider.name == "Radicle")
        {

          label_explanation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Radicle is the first tiny root of the seedling.";
          labels.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
          if (labels_tap[0] == 0)
          {
            labels_tap[0] += 1;
          }

        }
        else if (hit.collider.name == "Endosperm")
        {
          label_explanation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Endosperm is the structure that stores food for the embryo.";
          labels.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
          if (labels_tap[1] == 0)
          {
            labels_tap[1] += 1;
          }

        }
        else if (hit.collider.name == "Cotyledon")
        {

          label_explanation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Cotyledon is the seed leaf.";
          labels.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
          if (labels_tap[2] == 0)
          {
            labels_tap[2] += 1;
          }


        }
        else if (hit.collider.name == "Plumule")
        {

          label_explanation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Plumule is the shoot.";
          labels.transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
          if (labels_tap[4] == 0)
          {
            labels_tap[4] += 1;
          }


        }
        else if (hit.collider.name == "Micropyle")
        {

          label_explanation.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = "Micropyle is a hole in the seed coat.";
          labels.transform.GetChild(5).gameObject.GetComponent<SpriteRenderer>().color = new Color(0.3f, 0.3f, 0.3f);
          if (labels_tap[5] == 0)
          {
            labels_tap[5] += 1;
          }
        }


      }
    }
  }

  IEnumerator tap_on_labels()
  {

    // Nothing in this script activates the labels or enables their colliders until this wait ends.
    yield return new WaitForSeconds(180f);
    label_explanation.SetActive(true);
    labels.GetComponent<Animator>().enabled = false;
    // Seed has opened, so show all the labels

    foreach (Transform child in labels.transform)
    {
      print(child);
      child.gameObject.SetActive(true);
      // Every child of labels must have a Collider2D. Otherwise GetComponent returns null and this
      // line throws.
      child.gameObject.GetComponent<Collider2D>().enabled = true;
    }
    GetComponent<AudioSource>().Play();
    yield return new WaitForSeconds(4.2f); // wait for title animation 
  }
}
