/*
 * Switches between four screen objects, and Start leaves only the first one active. Update polls
 * the three AnimationScript flags. It clears each flag as soon as it sees it, so the switch is
 * scheduled once, and calls Second, Third or fourth three seconds later through Invoke. Second and
 * fourth also play Dialogue4 and Dialogue8 from AnimalFirst's statics.
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour
{
    private AudioSource audio;
    public GameObject firstScreen;
    public GameObject SecondScreen;
    public GameObject ThirdScreen;
    public GameObject FourthScreen;

    private void Start()
    {
        this.firstScreen.SetActive(true);
        this.SecondScreen.SetActive(false);
        this.ThirdScreen.SetActive(false);
        this.FourthScreen.SetActive(false);
    }

    private void Update()
    {
        if (AnimationScript.OffFirstScreen)
        {
            AnimationScript.OffFirstScreen = false;
            // Invoke finds the method by its name string, so these strings must match the method
            // names exactly, including the lowercase "fourth".
            base.Invoke("Second", 3f);
        }
        if (AnimationScript.offSecondScreen)
        {
            AnimationScript.offSecondScreen = false;
            base.Invoke("Third", 3f);
        }
        if (AnimationScript.offThirdScreen)
        {
            AnimationScript.offThirdScreen = false;
            base.Invoke("fourth", 3f);
        }
    }

    private void Second()
    {
        this.firstScreen.SetActive(false);
        this.SecondScreen.SetActive(true);
        AnimalFirst.Dialogue4.Play();
    }

    private void Third()
    {
        this.firstScreen.SetActive(false);
        this.SecondScreen.SetActive(false);
        this.ThirdScreen.SetActive(true);
    }

    private void fourth()
    {
        this.firstScreen.SetActive(false);
        this.SecondScreen.SetActive(false);
        this.ThirdScreen.SetActive(false);
        this.FourthScreen.SetActive(true);
        AnimalFirst.Dialogue8.Play();
    }
}
