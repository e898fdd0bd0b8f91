/*
 * Hides both follow-up screens at start. Each frame it raycasts from the mouse pointer, and a left
 * click on "MaizeMonocot" or "OrangeDicot" hides currentScreen and shows the monocot or dicot
 * screen. This handler does not read the pause flag.
 */
using UnityEngine;

public class firstScreen : MonoBehaviour
{
  public GameObject Maize;
  public GameObject Orange;
  public GameObject currentScreen;
  public GameObject monocotScreen;
  public GameObject dicotScreen;

  // Use this for initialization
  void Start()
  {
    monocotScreen.SetActive(false);
    dicotScreen.SetActive(false);
  }

  // Update is called once per frame
  void Update()
  {
    Ray camraRay = Camera.main.ScreenPointToRay(Input.mousePosition);
    // The hit is the first 2D collider along the camera ray through the pointer. With no hit, its
    // collider is null and nothing happens.
    RaycastHit2D hitInfo = Physics2D.Raycast(camraRay.origin, camraRay.direction);

    if (hitInfo.collider != null)
    {
      if (hitInfo.collider.gameObject != null)
      {
        if (Input.GetMouseButtonDown(0) && hitInfo.collider.name == "MaizeMonocot")
        {

          currentScreen.SetActive(false);
          monocotScreen.SetActive(true);

        }
        else if (Input.GetMouseButtonDown(0) && hitInfo.collider.name == "OrangeDicot")
        {
          currentScreen.SetActive(false);
          dicotScreen.SetActive(true);
        }
      }
    }
  }
}
