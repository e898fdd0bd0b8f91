/*
 * Drives a mushroom reaction screen by raycasting the mouse against 2D colliders, and acts on
 * clicks only once the narration audio has stopped. Clicks on Shade or Sun swap which mushroom
 * face object is shown and move the shade and sunray objects. Separate counters make the first
 * click on a side give the mild reaction and the second the full one. Clicking one side resets the
 * other side's counter. The next button appears once both sides have been clicked, and it leads to
 * the assessment screen.
 */
using UnityEngine;

public class MushroomEffects : MonoBehaviour
{
    public GameObject semiHappy;
    public GameObject fullHappy;
    public GameObject semisad;
    public GameObject fullsad;
    public GameObject idle;
    public GameObject Bg;
    public GameObject shade1;
    public GameObject shade2;
    public GameObject sunrays1;
    public GameObject sunrays2;
    public GameObject masterkhan;
    public GameObject nextButton;
    public GameObject textForScreen;

    public GameObject assessmentscreen;
    public GameObject mushroomscreen;
    private bool sunclicked;
    private bool shadeclicked;
    private bool sunclickOneTime;
    /// <summary>
    /// Latched true on the first click of each side; together they reveal the next button.
    /// </summary>
    private bool shadeclickOneTime;
    AudioSource masterTalking;
    public GameObject current;
    public GameObject next;
    /// <summary>
    /// Per-side click counts; each side zeroes the other's count, so alternating clicks only ever
    /// replay the first stage.
    /// </summary>
    private int shadeClicks = 0;
    private int sunClicks = 0;
    private void Start()
    {
        AudioSource[] soundList = GetComponents<AudioSource>();
        // Expects an AudioSource on this object; the first one blocks input while it plays.
        masterTalking = soundList[0];


        mushroomscreen.SetActive(true);
        assessmentscreen.SetActive(false);

        semisad.SetActive(false);
        semiHappy.SetActive(false);
        fullsad.SetActive(false);
        fullHappy.SetActive(false);
        idle.SetActive(true);
        sunrays1.SetActive(false);
        sunrays2.SetActive(false);
        nextButton.SetActive(false);
    }

    void Update()
    {

        // Checked before the raycast, so the button shows on the frame after the second side's
        // first click.
        if (sunclickOneTime==true && shadeclickOneTime ==true)
       {
            nextButton.SetActive(true);
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        if (hit.collider != null && hit.collider.gameObject != null && masterTalking.isPlaying == false)
        {

            if (Input.GetMouseButtonDown(0) && hit.collider.name == "Shade")
            {
                textForScreen.SetActive(false);
                masterkhan.SetActive(false);

                shadeClicks++;
                shadeclickOneTime = true;
                sunClicks = 0;
               
                // Example: Shade, Shade gives semiHappy then fullHappy; Shade, Sun, Shade gives
                // semiHappy, semisad, semiHappy, because the Sun click reset shadeClicks to 0.
                if (shadeClicks == 1)
                {
                    sunrays1.SetActive(false);
                    sunrays2.SetActive(false);

                    LeanTween.move(shade1, new Vector2(166f, 150f), 1.5f);

                    semisad.SetActive(false);
                    semiHappy.SetActive(true);
                    fullsad.SetActive(false);
                    fullHappy.SetActive(false);
                    idle.SetActive(false);


                }

                else if (shadeClicks == 2)
                {
                    shadeclicked = true;
                    // Turning off the Shade collider stops further hits on it, so shadeClicks
                    // cannot pass 2 while the collider stays disabled.
                    hit.collider.GetComponent<Collider2D>().enabled = false;

                    LeanTween.move(shade2, new Vector2(45f, 19f), 2f);

                    semisad.SetActive(false);
                    semiHappy.SetActive(false);
                    fullsad.SetActive(false);
                    fullHappy.SetActive(true);
                    idle.SetActive(false);
                    sunrays1.SetActive(false);
                    sunrays2.SetActive(false);
                }
          
                print("correct");
            }
            else if (Input.GetMouseButtonDown(0) && hit.collider.name == "Sun")
            {
                textForScreen.SetActive(false);
                masterkhan.SetActive(false);

                sunClicks++;
                sunclickOneTime = true;
                shadeClicks = 0;

                if (sunClicks == 1)
                {
                    sunrays1.SetActive(true);
                    sunrays2.SetActive(false);
                    // The first Sun click moves both shades to high y positions, away from where
                    // the Shade clicks placed them.
                    LeanTween.move(shade1, new Vector2(166f,991f), 1f);
                    LeanTween.move(shade2, new Vector2(45f, 1500f), 1f);
                    semisad.SetActive(true);
                    semiHappy.SetActive(false);
                    fullsad.SetActive(false);
                    fullHappy.SetActive(false);
                    idle.SetActive(false);
                }

                else if (sunClicks == 2)
                {
                    sunclicked = true;
                    hit.collider.GetComponent<Collider2D>().enabled = false;
                    sunrays1.SetActive(true);
                    sunrays2.SetActive(true);
                    semisad.SetActive(false);
                    semiHappy.SetActive(false);
                    fullsad.SetActive(true);
                    fullHappy.SetActive(false);
                    idle.SetActive(false);
                }
                print("correct");
            }


           else if (Input.GetMouseButtonDown(0) && hit.collider.name == "next")
            {
                assessmentscreen.SetActive(true);
                mushroomscreen.SetActive(false);
            }



            else if(Input.GetMouseButtonDown(0) && hit.collider.name == "assessmentscreen")
            {
                // Hands off to the next panel through the inspector-assigned current and next
                // objects.
                current.SetActive(false);
                next.SetActive(true);
            }

        }
       
    }
}
