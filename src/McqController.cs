/*
 * Owns the question panels and the shared sounds. Start takes the first three AudioSources on this
 * object as the master, wrong and right sounds. Update polls the static flags set by MCQ1 and Mcq2
 * and clears each one after switching panels.
 */
using UnityEngine;

public class McqController : MonoBehaviour
{
    public GameObject firstMcq;
    public GameObject SecondMcq;
    public GameObject TFOBJ;
    public static AudioSource noSound;
    public static AudioSource yesSound;
    public static  AudioSource masterSound;
     public GameObject sumry1;
    private void Start()
    {
        AudioSource[] soundList = GetComponents<AudioSource>();
        // Needs at least three AudioSource components, and their order decides which sound is
        // which.
        noSound = soundList[1];
        yesSound = soundList[2];
        masterSound = soundList[0];
        firstMcq.SetActive(true);
        SecondMcq.SetActive(false);
        TFOBJ.SetActive(false);
        

    }

    void Update()
    {
        if (MCQ1.nextMcq == true)
        {
            print("2nd");
            MCQ1.nextMcq=false;
            firstMcq.SetActive(false);
            TFOBJ.SetActive(false);
            SecondMcq.SetActive(true);
            
        }
        if (Mcq2.TrueFalse == true)
        {
            SecondMcq.SetActive(false);
            TFOBJ.SetActive(true);
            Mcq2.TrueFalse = false;
            

        }
        else if(TF2.summary1==true)
        {
            print("working");
        } 
    }
}
