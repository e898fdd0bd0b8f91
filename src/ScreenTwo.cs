using UnityEngine;
using System.Collections;

public class ScreenTwo: MonoBehaviour {
    public static bool SetScreen3 = false;

	// Use this for initialization
	void Start () {
        StartCoroutine(screens());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator screens ()
    {
       
        // Screen two plays for a fixed 63 seconds and then asks for screen three, without any
        // click.
        yield return new WaitForSeconds(63);
        SetScreen3 = true;
                print("clicked");

           
    }

}
