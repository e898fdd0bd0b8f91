/*
 * Opens the second screen when the earthworm is clicked. Start hides Eworm and Fly. Each frame, a
 * left click on the collider named earthworm sets the static SetScreen2 flag, which
 * ScreensAndDialogues reads and clears. The click counts only while the game is not paused and
 * neither Dialogue1 nor Dialogue2 is playing.
 */
using UnityEngine;

public class FirstScreenScript : MonoBehaviour {
    public GameObject maniD1;
    public static bool SetScreen2 = false;
    public GameObject manoD1;
    public GameObject masterD1;
    public GameObject Eworm;
    public GameObject Fly;

    // Use this for initialization
    void Start () {
        Eworm.SetActive(false);
        Fly.SetActive(false);

    }

    // Update is called once per frame
    void Update () {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

        if (hit.collider != null && hit.collider.gameObject != null && !Play_pause.pause_bool)
        {

            if (Input.GetMouseButtonDown(0) && hit.collider.name == "earthworm" && !ScreensAndDialogues.Dialogue1.isPlaying && !ScreensAndDialogues.Dialogue2.isPlaying)
            {

                SetScreen2 = true;
                print("clicked");

            }
        }
    }
}
