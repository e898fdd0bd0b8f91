/*
 * Runs a sequence of nine cards, with only the first shown at start. Clicking a card named C1 to
 * C9 hides it and reveals its matching object from InvertObjects. Each frame, CheckPlacement shows
 * the next card once a static placed flag has been raised. InsectCol raises those flags when a
 * piece lands and updates the static mistake fields kept here, so the two scripts work through
 * these statics rather than through references.
 */
using UnityEngine;

public class FlipCards : MonoBehaviour {
    public GameObject[] cards;
    public GameObject[] InvertObjects;
    /// <summary>
    /// Set by InsectCol on a drop and cleared by CheckPlacement after it shows the card this flag
    /// guards; because it is static, Start does not reset it.
    /// </summary>
    public static bool placed1=false;
    public static bool placed2 = false;
    public static bool placed3 = false;
    public static bool placed4 = false;
    public static bool placed5 = false;
    public static bool placed6 = false;
    public static bool placed7 = false;
    public static bool placed8 = false;
    public static bool placed9 = false;
    /// <summary>
    /// Counts wrong drops; InsectCol turns it into marks as 9 minus this value, so three wrong
    /// drops give 6.
    /// </summary>
    public static int count_mistakes = 0;
    /// <summary>
    /// True after a wrong drop; the next correct drop skips its success sound and then clears it.
    /// </summary>
    public static bool mistake = false;


    // Use this for initialization
    void Start () {
        // Both arrays need at least nine elements, indexes 0 to 8, or these lines throw.
        cards[0].SetActive(true);
        for(int i = 1; i <= 8; i++)
        {
            cards[i].SetActive(false);
        }

        for (int i = 0; i <= 8; i++)
        {
            InvertObjects[i].SetActive(false);
        }

    }

    // Update is called once per frame
    void Update () {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

        if (hit.collider != null)
        {
            if (hit.collider.gameObject != null)
            {
                print("cloick ;; ");
                // The card names do not follow array order: C2 shows InvertObjects[5], C7 shows
                // InvertObjects[1], and so on, so this mapping ties each card to one object by
                // index.
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C1")
                {
                   InvertObjects[0].SetActive(true);
                   hit.collider.gameObject.SetActive(false);
                    
                   
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C2")
                {
                    InvertObjects[5].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C3")
                {
                    InvertObjects[3].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C4")
                {
                    InvertObjects[6].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C5")
                {
                    InvertObjects[7].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C6")
                {
                    InvertObjects[2].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C7")
                {
                    InvertObjects[1].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C8")
                {
                    InvertObjects[8].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
                if (Input.GetMouseButtonDown(0) && hit.collider.name == "C9")
                {
                    InvertObjects[4].SetActive(true);
                    hit.collider.gameObject.SetActive(false);
                }
               

            }
        }
        CheckPlacement();

    }

    void CheckPlacement()
    {
        // Each flag unlocks one card and is cleared at once, so the card is turned on a single
        // time. The flag-to-card order is a separate table: placed6 shows cards[2] and placed3
        // shows cards[6].
        if (placed1)
        {
            cards[1].SetActive(true);
            placed1 = false;
        }
       
        if (placed6)
        {
            cards[2].SetActive(true);
            placed6 = false;
        }
        if (placed4)
        {
            cards[3].SetActive(true);
            placed4 = false;
        }
        if (placed7)
        {
            cards[4].SetActive(true);
            placed7 = false;
        }
        if (placed8)
        {
            cards[5].SetActive(true);
            placed8 = false;
        }

        if (placed3)
        {
            cards[6].SetActive(true);
            placed3 = false;
        }
        if (placed2)
        {
            cards[7].SetActive(true);
            placed2 = false;
        }
        if (placed9)
        {
            cards[8].SetActive(true);
            placed9 = false;
        }




    }


}
