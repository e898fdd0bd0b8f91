/*
 * Runs the second screen. Start hides the D5 dialogue objects, the text and Human2. A click on
 * "BlackHuman" counts when the game is not paused and both Dialogue4 and Dialogue5 are silent. It
 * plays Dialogue5, shows the three D5 objects and Human2, and turns off HumanSkel's Collider2D.
 */
using UnityEngine;

public class SecondScreenScript : MonoBehaviour
{
    public GameObject Human2;
    public GameObject HumanSkel;
    public GameObject maniD5;
    public GameObject manoD5;
    public GameObject masterD5;
    public GameObject secondText;
    private AudioSource AudioSource;

    private void Start()
    {
        this.maniD5.SetActive(false);
        secondText.SetActive(false);
        this.manoD5.SetActive(false);
        this.masterD5.SetActive(false);
        this.Human2.SetActive(false);
    }

    private void Update()
    {
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D raycastHit2D = Physics2D.Raycast(ray.origin, ray.direction);
            // All conditions sit in one test. Requiring Dialogue5 to be silent keeps repeated
            // clicks from restarting it while it plays. Dialogue4 is the clip
            // ControllerScript.Second plays when this screen appears.
            if (raycastHit2D.collider != null && raycastHit2D.collider.gameObject != null && !Play_pause.pause_bool && Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "BlackHuman" && !AnimalFirst.Dialogue4.isPlaying && !AnimalFirst.Dialogue5.isPlaying)
            {
                secondText.SetActive(false);
                AnimalFirst.Dialogue5.Play();
                this.manoD5.SetActive(true);
                this.masterD5.SetActive(true);
                this.maniD5.SetActive(true);
                this.Human2.SetActive(true);
                // Physics2D.Raycast skips disabled colliders, so HumanSkel can no longer be hit by
                // the mouse ray.
                HumanSkel.GetComponent<Collider2D>().enabled = false;
            }
        }
    }
}
