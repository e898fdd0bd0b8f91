/*
 * Provides two routines: hideMaster only hides master, while hideMaster2 also hides it, raises the
 * static activateClick flag and swaps the current object for next.
 */
using UnityEngine;

public class hideMasterFungiDrag : MonoBehaviour {
    public GameObject master;
    private AudioSource Audio_Play;
    public GameObject current;
    public GameObject next;
    public static bool activateClick = false;
    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void hideMaster()
    {
        master.SetActive(false);

    }

    void hideMaster2()
    {
        master.SetActive(false);
        activateClick = true;
        current.SetActive(false);
        next.SetActive(true);
    }
}
