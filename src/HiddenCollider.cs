/*
 * Runs round one of the tomato game. A trigger counts tomato objects in, lowering the static
 * tomatoCount and swapping the tomato piles at the halfway mark. A repeating timer slides the
 * mixItems objects across the screen one at a time. Update copies the static scores and the tomato
 * count into text meshes every frame, and TomatoController watches tomatoCount for 0 to move on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HiddenCollider : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts read it directly; it starts at 12 and each tomato that enters the
    /// trigger takes one.
    /// </summary>
    public static int tomatoCount = 12;
    public GameObject Tomatoes1;
    public GameObject Tomatoes2;
    public GameObject tomatoSplash;
    public GameObject[] mixItems;
    int itemNo;

    public TextMesh scoreText;
    public TextMesh TomatoText;
    public TextMesh Round1Text;
public static int VertScore=0;
	public static int InVertScore=0;
public TextMesh scoreText2;
    void Start()
    {
        // First call after 9 seconds, then every 8 seconds, so the twelfth item sets off at 9 + 11
        // × 8 = 97 s and the round is forced to end at 105 s.
        InvokeRepeating("callAnimate", 9, 8f);
        Tomatoes1.SetActive(true);
        Tomatoes2.SetActive(false);
        itemNo = 0;
    }

    void Update()
    {
        scoreText.text = VertScore.ToString();
        scoreText2.text = InVertScore.ToString();
        TomatoText.text = tomatoCount.ToString();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "tomato" && other.gameObject != null)
        {
            TomatoController.Splash.Play();
            tomatoSplash.SetActive(true);
            // hidetomato hides the splash again one second later.
            Invoke("hidetomato", 1f);
            other.gameObject.SetActive(false);
            tomatoCount -= 1;
            // After the sixth tomato (12 − 6), the first pile is swapped for the second.
            if(tomatoCount == 6)
            {
                Tomatoes1.SetActive(false);
                Tomatoes2.SetActive(true);
            }
        }
    }

    void hidetomato()
    {
        tomatoSplash.SetActive(false);
    }

    void animateObjects(GameObject item)
    {
        // Both tweens are queued at once: the item reaches (-6, 408) in 5 s, then the second tween
        // waits 8 s and carries it off to x = -1300 over 4 s.
        LeanTween.move(item, new Vector2(-6f, 408f), 5.000f, new object[] { "delay", 0f });
        if (item != null)
        {
            LeanTween.move(item, new Vector2(-1300f, 408f), 4.000f, new object[] { "delay", 8f });
        }
     
    }

    void callAnimate()
    {
        // itemNo counts the items sent off. At 12, on the call after the twelfth item set off,
        // tomatoCount is forced to 0 and the round ends.
        if (itemNo < 12 && mixItems[itemNo] != null)
        {
            animateObjects(mixItems[itemNo]);
            itemNo += 1;
        }

        else if (itemNo == 12)
        {tomatoCount = 0;
          print(VertScore);
        }

        if (itemNo == 1) // the first item has set off
        {
            // The round title is cleared once the first item has set off.
            Round1Text.text = string.Empty;
        }

    }

}
