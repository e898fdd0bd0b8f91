/*
 * Steps through a quiz by swapping three panels. The first MCQ shows at start, MCQ11.nextMcq
 * brings in the second, and Mcq22.TrueFalse brings in the true/false panel. Each flag is cleared
 * once it is handled.
 */
using UnityEngine; 
 
public class McqController2 : MonoBehaviour {

    public GameObject firstMcq, SecondMcq, TFOBJ;
    public static AudioSource noSound, yesSound, masterSound;

    public GameObject sumry1;

    // Use this for initialization
    void Start()
    {
        // Component order fixes the roles: 0 is master, 1 is "no" and 2 is "yes", so at least
        // three AudioSources are needed.
        AudioSource[] arr = GetComponents<AudioSource>();
        noSound = arr[1];
		yesSound = arr[2];
        masterSound = arr[0];
        firstMcq.SetActive(true);
        SecondMcq.SetActive(false);
        TFOBJ.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
		if (MCQ11.nextMcq)
		{
            print("2nd");
			MCQ11.nextMcq = false;
			firstMcq.SetActive(false);
			TFOBJ.SetActive(false);
			SecondMcq.SetActive(true);
		}
        if (Mcq22.TrueFalse)
        {
            SecondMcq.SetActive(false);
            TFOBJ.SetActive(true);
			Mcq22.TrueFalse = false;
            
        }
        else if (TF2.summary1)
        {
            print("working");
            
        }

	}
}
