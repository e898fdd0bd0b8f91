/*
 * Runs the fourth screen, where the frog, fish, turtle and bird are clicked in any order. A click
 * counts only when the game is not paused, Dialogue8 is silent and activateClick is true. It hides
 * the clicked object, shows and scales up its second version, plays the matching AnimalFirst
 * ad11extra clip and shows the matching masterd11extra object. Clicks then stay locked until
 * ClickActivate runs 5 or 6 seconds later. RevertScale eases the last opened animal back to scale
 * 1 after 3 seconds. The fourth counted click makes VideoScene swap current for next 10 seconds
 * later.
 */
using UnityEngine;

public class FourthScreen : MonoBehaviour
{
    public GameObject maniD8;
    public GameObject manoD8;
    public GameObject masterD8;
    public GameObject fourthText;
    public GameObject frog2;
    public GameObject fish2;
    public GameObject turtle2;
    public GameObject bird2;

    public GameObject masterd11extra1;
    public GameObject masterd11extra2;
    public GameObject masterd11extra3;
    public GameObject masterd11extra4;

    public GameObject current;
    public GameObject next;
    private GameObject lastOpenedAnimal;

    /// <summary>
    /// Counts accepted animal clicks. Each clicked animal object is hidden, so the count reaches 4
    /// only after all four were opened.
    /// </summary>
    private int animalsCount;
    /// <summary>
    /// One lock shared by all four handlers. It is cleared on an accepted click and restored by
    /// ClickActivate through Invoke, so a second animal can't open while one is still showing.
    /// </summary>
    private bool activateClick = true;

    private void Start()
    {
        masterd11extra1.SetActive(false);
        masterd11extra2.SetActive(false);
        masterd11extra3.SetActive(false);
        masterd11extra4.SetActive(false);
        this.frog2.SetActive(false);
        this.fish2.SetActive(false);
        this.turtle2.SetActive(false);
        this.bird2.SetActive(false);
        this.maniD8.SetActive(true);
        this.manoD8.SetActive(true);
        this.masterD8.SetActive(true);
        this.fourthText.SetActive(false);
    }

    private void Update()
    {
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D raycastHit2D = Physics2D.Raycast(ray.origin, ray.direction);
            if (raycastHit2D.collider != null && raycastHit2D.collider.gameObject != null && !Play_pause.pause_bool)
            {
                if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "frog" && !AnimalFirst.Dialogue8.isPlaying && activateClick)
                {
                    fourthText.SetActive(false);
                    // Only one masterd11extra object is visible at a time. The frog maps to
                    // extra3, the fish to extra2, the turtle to extra4 and the bird to extra1, for
                    // both the object and the ad11extra clip.
                    masterd11extra3.SetActive(true);
                    masterd11extra1.SetActive(false);
                    masterd11extra2.SetActive(false);
                    masterd11extra4.SetActive(false);
                    AnimalFirst.ad11extra3.Play();
                    animalsCount++;
                    activateClick = false;

                    raycastHit2D.collider.gameObject.SetActive(false);
                    this.frog2.SetActive(true);
                    // Scale targets differ per animal: frog 1.7, fish 1.4, turtle and bird 1.0.
                    // All use a 2-second easeOutQuart tween.
                    LeanTween.scale(this.frog2, new Vector2(1.7f, 1.7f), 2.0f).setEase(LeanTweenType.easeOutQuart);

                    // lastOpenedAnimal holds the last opened animal so the delayed RevertScale knows
                    // which one to shrink.
                    lastOpenedAnimal = frog2;
                    Invoke("ClickActivate", 6);
                    // Timeline for a frog click: the growth tween ends at 2 s, RevertScale starts
                    // a 2-second shrink at 3 s that ends at 5 s, and clicks open again at 6 s.
                    Invoke("RevertScale", 3);

                    // Checked after the increment, so the fourth accepted click schedules
                    // VideoScene 10 s later, alongside its own revert and unlock.
                    if (animalsCount == 4)
                        Invoke("VideoScene", 10);
                }
                if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "fish" && !AnimalFirst.Dialogue8.isPlaying && activateClick)
                {
                    fourthText.SetActive(false);
                    masterd11extra2.SetActive(true);
                    masterd11extra3.SetActive(false);
                    masterd11extra4.SetActive(false);
                    masterd11extra1.SetActive(false);
                    AnimalFirst.ad11extra2.Play();
                    animalsCount++;
                    activateClick = false;

                    raycastHit2D.collider.gameObject.SetActive(false);
                    this.fish2.SetActive(true);
                    LeanTween.scale(this.fish2, new Vector2(1.4f, 1.4f), 2.0f).setEase(LeanTweenType.easeOutQuart);

                    lastOpenedAnimal = fish2;
                    Invoke("ClickActivate", 6);
                    Invoke("RevertScale", 3);

                    if (animalsCount == 4)
                        Invoke("VideoScene", 10);
                }
                if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "turtle" && !AnimalFirst.Dialogue8.isPlaying && activateClick)
                {
                    fourthText.SetActive(false);
                    masterd11extra4.SetActive(true);
                    masterd11extra3.SetActive(false);
                    masterd11extra2.SetActive(false);
                    masterd11extra1.SetActive(false);
                    AnimalFirst.ad11extra4.Play();
                    animalsCount++;
                    activateClick = false;

                    raycastHit2D.collider.gameObject.SetActive(false);
                    this.turtle2.SetActive(true);
                    LeanTween.scale(this.turtle2, new Vector2(1.0f, 1.0f), 2.0f).setEase(LeanTweenType.easeOutQuart);

                    lastOpenedAnimal = turtle2;
                    // The turtle and the bird unlock after 5 s instead of 6, which is the moment
                    // the 3 s delay plus the 2 s revert tween ends.
                    Invoke("ClickActivate", 5);
                    Invoke("RevertScale", 3);

                    if (animalsCount == 4)
                        Invoke("VideoScene", 10);
                }
                if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "bird" && !AnimalFirst.Dialogue8.isPlaying && activateClick)
                {
                    masterd11extra1.SetActive(true);
                    masterd11extra2.SetActive(false);
                    masterd11extra3.SetActive(false);
                    masterd11extra4.SetActive(false);
                    AnimalFirst.ad11extra1.Play();
                    fourthText.SetActive(false);
                    animalsCount++;
                    activateClick = false;

                    raycastHit2D.collider.gameObject.SetActive(false);
                    this.bird2.SetActive(true);
                    LeanTween.scale(this.bird2, new Vector2(1.0f, 1.0f), 2.0f).setEase(LeanTweenType.easeOutQuart);

                    lastOpenedAnimal = bird2;
                    Invoke("ClickActivate", 5);
                    Invoke("RevertScale", 3);

                    if (animalsCount == 4)
                        Invoke("VideoScene", 10);
                }
            }
        }
    }

    /// <summary>
    /// Invoke cannot pass arguments, so the target comes from lastOpenedAnimal. Clicks stay locked
    /// for at least 5 s, so 3 s after a click the field still holds the animal opened by that
    /// click.
    /// </summary>
    private void RevertScale()
    {
        if (lastOpenedAnimal != null)
        {
            LeanTween.scale(lastOpenedAnimal, new Vector2(1.0f, 1.0f), 2.0f).setEase(LeanTweenType.easeOutQuart);
        }
    }

    private void ClickActivate()
    {
        activateClick = true;
    }

    /// <summary>
    /// Called only from the fourth accepted click. It hides this screen and activates next.
    /// </summary>
    private void VideoScene()
    {
        current.SetActive(false);
        next.SetActive(true);
    }
}
