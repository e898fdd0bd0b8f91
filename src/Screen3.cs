/*
 * Lets the player tap five worms to see a close-up of each. A tap shows that worm's zoom object,
 * disables its collider so it cannot be tapped again, plays a dialogue and schedules an OffW
 * method six seconds later to hide the zoom. Taps are ignored while paused or while Dialogue4
 * plays. Once Worm1, Worm3 and Worm5 have all been tapped, the static setInsectsScene flag is
 * raised eight seconds later for ScreensAndDialogues to switch screens.
 */
using UnityEngine;

public class Screen3 : MonoBehaviour {
    public GameObject W1zoom;
    public GameObject W2zoom;
    public GameObject W3zoom;
    public GameObject W4zoom;
    public GameObject W5zoom;
    public GameObject WormContainer;
    public GameObject w1;
    public GameObject w2;
    public GameObject w3;
    public static bool setInsectsScene = false;

    bool clicked1 = false;
    bool clicked2 = false;
    bool clicked3 = false;
    bool clicked4 = false;
    bool clicked5 = false;
    /// <summary>
    /// Collider states of w2 and w3 saved at Worm1's tap; they are valid only until OffW1 runs.
    /// </summary>
    bool w2On, w3On;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        // Only worms 1, 3 and 5 are required. The flags are reset right after scheduling, so
        // Invoke is queued a single time. This check runs before the raycast, so a tap that
        // completes the set is seen on the next frame; if Worm5 is tapped last at time t, the
        // screen switch comes at about t + 8 s.
        if(clicked1 && clicked3 && clicked5)
        {
            Invoke("ActiveSceneInsect",8.0f);
            clicked1 = false;
             clicked2 = false;
             clicked3 = false;
             clicked4 = false;
             clicked5 = false;
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

        if (hit.collider != null && hit.collider.gameObject != null && !Play_pause.pause_bool)
        {
            // Dialogue4 is the clip ScreensAndDialogues plays on switching to this screen, so
            // worms cannot be tapped until it ends.
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "Worm1" && !ScreensAndDialogues.Dialogue4.isPlaying) 
            {
                clicked1 = true;
                W1zoom.SetActive(true);
                hit.collider.enabled = false;
                // Worm1 leaves the container visible, so it turns off the colliders of w2 and w3
                // for 6 seconds; OffW1 gives them back the state they had, so a tapped worm stays off.
                w2On = w2.GetComponent<Collider2D>().enabled; w3On = w3.GetComponent<Collider2D>().enabled;
                w2.GetComponent<Collider2D>().enabled = false;
                w3.GetComponent<Collider2D>().enabled = false;
                Invoke("OffW1",6.0f);
                ScreensAndDialogues.Dialogue5.Play();
                print("clicked");

            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "Worm2" && !ScreensAndDialogues.Dialogue4.isPlaying) 
            {
                clicked2 = true;
                W2zoom.SetActive(true);
                hit.collider.enabled = false;
                // Worms 2 to 5 hide the whole container while their zoom shows; the matching OffW
                // call after 6 s brings it back.
                WormContainer.SetActive(false);
                Invoke("OffW2", 6.0f);
                ScreensAndDialogues.Dialogue6.Play();
                print("clicked");

            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "Worm3" && !ScreensAndDialogues.Dialogue4.isPlaying)
            {
                clicked3 = true;
                W3zoom.SetActive(true);
                hit.collider.enabled = false;
                
                Invoke("OffW3", 6.0f);
                ScreensAndDialogues.Dialogue6.Play();
                WormContainer.SetActive(false);
                print("clicked");

            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "Worm4" && !ScreensAndDialogues.Dialogue4.isPlaying)
            {
                clicked4 = true;
                W4zoom.SetActive(true);
                hit.collider.enabled = false;

                Invoke("OffW4", 6.0f);
                ScreensAndDialogues.Dialogue6.Play();
                WormContainer.SetActive(false);
                print("clicked");

            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "Worm5" && !ScreensAndDialogues.Dialogue4.isPlaying)
            {
                clicked5 = true;
                W5zoom.SetActive(true);
                hit.collider.enabled = false;
                
                Invoke("OffW5", 6.0f);
                ScreensAndDialogues.Dialogue7.Play();
                WormContainer.SetActive(false);
                print("clicked");

            }
        }
    }

    void OffW1()
    {
        W1zoom.SetActive(false);
        WormContainer.SetActive(true);
        w2.GetComponent<Collider2D>().enabled = w2On;
        w3.GetComponent<Collider2D>().enabled = w3On;


    }
    void OffW2()
    {
        W2zoom.SetActive(false);
        WormContainer.SetActive(true);
    }

    void OffW3()
    {
        W3zoom.SetActive(false);
        WormContainer.SetActive(true);
    }

    void OffW4()
    {
        W4zoom.SetActive(false);
        WormContainer.SetActive(true);
    }

    void OffW5()
    {
        W5zoom.SetActive(false);
        WormContainer.SetActive(true);
    }

    /// <summary>
    /// Only sets the flag; ScreensAndDialogues polls it, shows the fourth screen, plays Dialogue8
    /// and clears it.
    /// </summary>
    void ActiveSceneInsect()
    {
        setInsectsScene = true;
    }
}
