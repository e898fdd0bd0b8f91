using UnityEngine;

/// <summary>
/// On a tap on "maize tap screen", hides the tap target, stops this Animator and switches scenes[0]
/// for scenes[1].
/// </summary>
public class scene8_chap3 : MonoBehaviour
{
  public GameObject[] scenes;

  // Use this for initialization
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

    if (Input.GetMouseButtonUp(0) && !Play_pause.pause_bool)
    {
	    

      //This will convert the screen to a reference that can be used in this script - the mouse position
      Vector2 touchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

      // A zero-length ray checks only what lies under the tap point.
      RaycastHit2D hit = Physics2D.Raycast(touchPosition, Vector2.zero);

      if (hit.collider != null)
      {
        if (hit.collider.name == "maize tap screen")
        {
          print("maiz seed ");
          hit.collider.gameObject.SetActive(false);
          // The Animator is stopped so it does not override the scene changes.
          GetComponent<Animator>().enabled = false;
          scenes[1].SetActive(true);
          scenes[0].SetActive(false);
        }

      }

    }
  }
}
