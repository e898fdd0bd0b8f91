/*
 * Plays a lunchbox-and-bread story sequence driven by mouse clicks on 2D colliders, and skips all
 * input while Play_pause.pause_bool is set. Clicking lunchbox2 plays the first after-merge sound
 * and sets the static shakeMe flag that CameraShake reads. The lunchboxBig, bread and bg_last
 * clicks each wait for the previous clip to finish before advancing, and bg_last swaps the current
 * panel for the next. Start maps five AudioSources on this object by index.
 */
using UnityEngine;

public class Scene1 : MonoBehaviour
{

    public GameObject bgCharacter;
    public GameObject lunchBoxOpen;
    public GameObject arrowsOff;
    public GameObject CloseBox;
    public GameObject bread;
    public GameObject growfungi;
    AudioSource mergeDialogue1;
    AudioSource FungiBread;
    AudioSource merged4;
    AudioSource merged5;
    /// <summary>
    /// Static so other scripts can reach it; it stays null until Start assigns it.
    /// </summary>
    public static AudioSource afterMerge2=null;
    public GameObject manoAfterMerge;
    public GameObject ManoMasterBread;
    public GameObject masterManoFungiBread;
    public GameObject breadZoomOut;
    public GameObject bg_last;
    public GameObject masterLastDialogue;
    /// <summary>
    /// Set on the lunchbox2 click and never cleared here, so CameraShake keeps reading true.
    /// </summary>
    public static bool shakeMe;
    public GameObject current;
    public GameObject next;
    // Start is called before the first frame update
    void Start()
    {
        masterLastDialogue.SetActive(false);
        bgCharacter.SetActive(true);
        arrowsOff.SetActive(false);
        bread.SetActive(false);
        manoAfterMerge.SetActive(false);
        bg_last.SetActive(false);
        // Needs at least five AudioSource components, in this order.
        AudioSource[] soundList = GetComponents<AudioSource>();
        masterManoFungiBread.SetActive(false);
        mergeDialogue1 = soundList[0];
        afterMerge2 = soundList[1];
        FungiBread = soundList[2];
        merged4 = soundList[3];
        merged5 = soundList[4];
}

    // Update is called once per frame
    void Update()
    {
 
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        if (hit.collider != null && hit.collider.gameObject != null && Play_pause.pause_bool==false)
        {
            
           
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "lunchbox2")
            {
                afterMerge2.Play();
                manoAfterMerge.SetActive(true);
                CloseBox.SetActive(false);
                shakeMe = true;

            }
            // These are separate ifs, not else-ifs, but one raycast hit has one name, so at most
            // one branch runs per click.
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "lunchboxBig" && afterMerge2.isPlaying == false)
            {
                manoAfterMerge.SetActive(false);
                ManoMasterBread.SetActive(true);
                bread.SetActive(true);
                lunchBoxOpen.SetActive(false);
               
                // The fungus object appears 2.5 seconds after the click, called by name through
                // Invoke.
                Invoke("growFungus", 2.5f);
                FungiBread.Play();
            }
            if (Input.GetMouseButtonDown(0) && hit.collider.name == "bread" && FungiBread.isPlaying == false )
            {
       
                ManoMasterBread.SetActive(false);
                bread.SetActive(false);
                breadZoomOut.SetActive(false);
                bg_last.SetActive(true);
                arrowsOff.SetActive(false);
                merged4.Play();


            }
            if ((Input.GetMouseButtonDown(0) && hit.collider.name == "bg_last") && merged4.isPlaying==false)
            {
                current.SetActive(false);
                next.SetActive(true);

            }
        }
    }
    void growFungus()
    {
        growfungi.SetActive(true);
    }
}
