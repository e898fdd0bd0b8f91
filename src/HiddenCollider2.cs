/*
 * Runs round two the same way as HiddenCollider, with its own counter tomatoCount2 and a faster
 * timer. It shows HiddenCollider's static scores, not its own fields, so both rounds display one
 * running total. tomatoCount2 reaches 0 after twelve tomato hits, or from the timer once every
 * item is out. TomatoController then moves on to the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HiddenCollider2 : MonoBehaviour
{
    /// <summary>
    /// Static and starting at 12; TomatoController polls it for 0.
    /// </summary>
    public static int tomatoCount2 = 12;
    public GameObject Tomatoes1;
    public GameObject Tomatoes2;
    public GameObject tomatoSplash;
    public GameObject[] mixItems;
    int itemNo;

    public TextMesh scoreText;
    public TextMesh TomatoText;
    public TextMesh Round1Text;
	/// <summary>
	/// Update shows HiddenCollider.VertScore, not this field.
	/// </summary>
	public static int VertScore=0;
	/// <summary>
	/// Nothing adds here: Scoring2 counts into HiddenCollider.InVertScore, which TomatoController
	/// reads and this round shows.
	/// </summary>
	public static int InVertScore=0;
    public TextMesh scoreText2;
    void Start()
    {
        // First call after 7 seconds, then every 6, so the twelfth item sets off at 7 + 11 × 6 =
        // 73 s and tomatoCount2 is forced to 0 at 79 s.
        InvokeRepeating("callAnimate", 7, 6f);
        Tomatoes1.SetActive(true);
        Tomatoes2.SetActive(false);
        itemNo = 0;
    }

    void Update()
    {
        // These values come from HiddenCollider's statics, so scores carry over from round one.
        scoreText.text = HiddenCollider.VertScore.ToString();
        scoreText2.text = HiddenCollider.InVertScore.ToString();
        TomatoText.text = tomatoCount2.ToString();
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "tomato" && other.gameObject != null)
        {
            TomatoController.Splash.Play();
            tomatoSplash.SetActive(true);
            Invoke("hidetomato", 1f);
            other.gameObject.SetActive(false);
            tomatoCount2 -= 1;
            // Halfway: after six hits the first pile gives way to the second.
            if (tomatoCount2 == 6)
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
        LeanTween.move(item, new Vector2(-6f, 408f), 5.000f, new object[] { "delay", 0f });
        if (item != null)
        {
            // The exit tween waits 8 s, longer than the 6-second timer, so the next item sets off
            // 2 s before this one starts to leave.
            LeanTween.move(item, new Vector2(-1300f, 408f), 4.000f, new object[] { "delay", 8f });
        }

    }

    void callAnimate()
    {
        if (itemNo < 12 && mixItems[itemNo] != null)
        {
            animateObjects(mixItems[itemNo]);
            itemNo += 1;
        }

        // Reaching 12, on the call after the twelfth item set off, forces tomatoCount2 to 0, which
        // makes TomatoController move to the next scene.
        else if (itemNo == 12)
        {
            tomatoCount2 = 0;
        }

        if (itemNo == 1) // the first item has set off
        {
            Round1Text.text = string.Empty;
        }

    }

}
