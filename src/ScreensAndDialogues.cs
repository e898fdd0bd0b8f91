/*
 * Switches among four screen objects and holds the dialogue clips. Start shows the first screen
 * and stores the object's AudioSources in static Dialogue fields that other scripts play or test.
 * Each frame, Update shows the screen requested by a static flag from another script, plays its
 * dialogue and clears the flag, so each switch happens once.
 */
using UnityEngine;

public class ScreensAndDialogues: MonoBehaviour {
    public GameObject fScreen;
    public GameObject sScreen;
    public GameObject TScreen;
    public GameObject FourthScreen;
    public static AudioSource Dialogue1;
    public static AudioSource Dialogue2;
    public static AudioSource Dialogue3;
    public static AudioSource Dialogue4;
    public static AudioSource Dialogue5;
    public static AudioSource Dialogue6;
    public static AudioSource Dialogue7;
    public static AudioSource Dialogue8;

    // Use this for initialization
    void Start () {
        // Needs at least eight AudioSource components. Their order on the object decides which
        // clip each Dialogue field holds, and those fields stay null until this Start runs.
        AudioSource[] a = GetComponents<AudioSource> ();

        fScreen.SetActive(true);
        sScreen.SetActive(false);
        TScreen.SetActive(false);
        FourthScreen.SetActive(false);
        Dialogue1 = a [0];
        Dialogue2 = a [1];
        Dialogue3 = a [2];
        Dialogue4 = a [3];
        Dialogue5 = a [4];
        Dialogue6 = a [5];
        Dialogue7 = a [6];
        Dialogue8 = a [7];

    }
	
	// Update is called once per frame
	void Update () {
	 if(FirstScreenScript.SetScreen2)
        {
            sScreen.SetActive(true);
            fScreen.SetActive(false);
            TScreen.SetActive(false);
            FourthScreen.SetActive(false);
            Dialogue3.Play();
            FirstScreenScript.SetScreen2 = false;
        }
        if (ScreenTwo.SetScreen3)
        {
            sScreen.SetActive(false);
            fScreen.SetActive(false);
            FourthScreen.SetActive(false);
            TScreen.SetActive(true);
            
            Dialogue4.Play();
            ScreenTwo.SetScreen3 = false;
        }

        // If several flags are set in the same frame, the later block decides which screen stays
        // visible.
        if(Screen3.setInsectsScene)
        {
            sScreen.SetActive(false); 
            fScreen.SetActive(false);
            TScreen.SetActive(false);
            FourthScreen.SetActive(true);
            Dialogue8.Play();
            Screen3.setInsectsScene = false;
        }
	}
}
