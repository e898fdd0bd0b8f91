/*
 * Holds parameterless handlers that act on shared state. hidePopUps swaps AnimalFirst's first
 * popups for the after-dialogue master and plays Dialogue3. hideMe hides one popup, and the other
 * three set static flags that ControllerScript.Update polls to change screens.
 */
using UnityEngine;

public class AnimationScript : MonoBehaviour
{
    public GameObject popup;

    /// <summary>
    /// Each flag is only set true here; ControllerScript resets it to false as soon as it schedules
    /// the matching screen change.
    /// </summary>
    public static bool OffFirstScreen = false;

    public static bool offSecondScreen;

    public static bool offThirdScreen;

    private void Start() { }

    private void Update() { }

    private void hidePopUps()
    {
        AnimalFirst.ManiPopFirstStatic.SetActive(false);
        AnimalFirst.ManoPopFirstStatic.SetActive(false);
        AnimalFirst.MasterAfterD1Static.SetActive(true);
        AnimalFirst.masterD1Static.SetActive(false);
        AnimalFirst.Dialogue3.Play();
    }

    private void masterLast()
    {
        AnimationScript.OffFirstScreen = true;
    }

    private void hideMe()
    {
        this.popup.SetActive(false);
    }

    private void OnThirdScree()
    {
        AnimationScript.offSecondScreen = true;
    }

    private void onFourthScreen()
    {
        AnimationScript.offThirdScreen = true;
    }
}
