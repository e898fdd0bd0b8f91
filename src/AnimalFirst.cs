/*
 * Runs the opening scene and shares its objects and audio with the later screens. Start copies
 * several scene objects and all dialogue clips into static fields, which AnimationScript,
 * ControllerScript, FourthScreen, SecondScreenScript and ThirdScreen read. Those statics stay null
 * until this Start runs. Start also hides the skeletons, popups and text. Update raycasts from the
 * mouse each frame and, while not paused and while Dialogue1 is silent, handles clicks on the
 * "manoDialogue1" and "maniDialogue1" colliders; the second such click shows both popups and plays
 * Dialogue2.
 */
using UnityEngine;

public class AnimalFirst : MonoBehaviour
{
    public GameObject maniskeleton;
    public GameObject manoskeleton;
    public GameObject ManoPopFirst;
    public static GameObject ManoPopFirstStatic;
    public GameObject ManiPopFirst;
    public static GameObject ManiPopFirstStatic;
    public GameObject MasterAfterD1;
    public static GameObject MasterAfterD1Static;
    public GameObject MasterD1;
    public static GameObject masterD1Static;
    public GameObject masterText;
    private AudioSource Dialogue1;
    private AudioSource Dialogue2;
    public static AudioSource Dialogue3;
    public static AudioSource Dialogue4;
    public static AudioSource Dialogue5;
    public static AudioSource Dialogue6;
    public static AudioSource Dialogue7;
    public static AudioSource Dialogue8;

    public static AudioSource ad11extra1;
    public static AudioSource ad11extra2;
    public static AudioSource ad11extra3;
    public static AudioSource ad11extra4;

    /// <summary>
    /// Shared by both click handlers and checked for exactly 2. Each clicked collider object
    /// deactivates itself, so reaching 2 means both were clicked once.
    /// </summary>
    private int clicksCount;

    private void Start()
    {
        ManoPopFirstStatic = ManoPopFirst;
        ManiPopFirstStatic = ManiPopFirst;
        MasterAfterD1Static = MasterAfterD1;
        masterD1Static = MasterD1;
        masterText.SetActive(false);
        this.maniskeleton.SetActive(false);
        this.manoskeleton.SetActive(false);
        ManoPopFirst.SetActive(false);
        ManiPopFirst.SetActive(false);
        MasterAfterD1.SetActive(false);
        // The order of the AudioSource components on this GameObject decides which clip is which:
        // indexes 0 to 7 become Dialogue1 to Dialogue8 and 8 to 11 become ad11extra1 to
        // ad11extra4. Fewer than twelve components throws IndexOutOfRangeException here.
        AudioSource[] components = base.GetComponents<AudioSource>();
        Dialogue1 = components[0];
        Dialogue2 = components[1];
        Dialogue3 = components[2];
        Dialogue4 = components[3];
        Dialogue5 = components[4];
        Dialogue6 = components[5];
        Dialogue7 = components[6];
        Dialogue8 = components[7];
        ad11extra1 = components[8];
        ad11extra2 = components[9];
        ad11extra3 = components[10];
        ad11extra4 = components[11];
    }

    private void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit2D raycastHit2D = Physics2D.Raycast(ray.origin, ray.direction);
        // When nothing is hit or Play_pause.pause_bool is set, every click this frame is ignored.
        if (raycastHit2D.collider != null && raycastHit2D.collider.gameObject != null && !Play_pause.pause_bool)
        {
            if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "manoDialogue1" && !Dialogue1.isPlaying)
            {
                masterText.SetActive(false);
                clicksCount++;
                // Hiding the clicked object removes its collider from later raycasts, so the same
                // name cannot raise clicksCount twice.
                raycastHit2D.collider.gameObject.SetActive(false);
                this.manoskeleton.SetActive(true);
                // Fires on whichever click comes second; for example mano then mani gives counts 1
                // then 2, and the second click shows both popups and plays Dialogue2.
                if (clicksCount == 2)
                {
                    ManoPopFirst.SetActive(true);
                    ManiPopFirst.SetActive(true);
                    Dialogue2.Play();
                }
            }
            if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "maniDialogue1" && !Dialogue1.isPlaying)
            {
                masterText.SetActive(false);
                clicksCount++;
                raycastHit2D.collider.gameObject.SetActive(false);
                this.maniskeleton.SetActive(true);
                if (clicksCount == 2)
                {
                    ManoPopFirst.SetActive(true);
                    ManiPopFirst.SetActive(true);
                    Dialogue2.Play();
                }
            }
        }
    }
}
