/*
 * Runs the third screen. Start plays Dialogue6 and hides the D7 dialogue objects, the falling
 * objects and the text. Once Dialogue6 has ended, clicking "backboneMani" or "backboneMano" swaps
 * that character's backbone and before-fall objects for the falling one and sets its flag. When
 * both flags are set, Dialogue7 plays, the three D7 objects appear and both flags are cleared.
 */
using UnityEngine;

public class ThirdScreen : MonoBehaviour
{
    public GameObject masterD6;
    public GameObject manibeforeFall;
    public GameObject manobeforeFall;
    public GameObject maniBackbone;
    public GameObject manoBackbone;
    /// <summary>
    /// Set by the two click handlers and cleared together once both are true.
    /// </summary>
    public bool isClickedMani;
    public bool isClickedMano;
    public GameObject maniD7;
    public GameObject manoD7;
    public GameObject masterD7;
    public GameObject thirdText;
    public GameObject maniFalling;
    public GameObject manoFalling;

    private void Start()
    {
        // Dialogue6 is a static that only AnimalFirst.Start assigns, so that Start must already
        // have run.
        AnimalFirst.Dialogue6.Play();
        this.maniD7.SetActive(false);
        this.manoD7.SetActive(false);
        this.masterD7.SetActive(false);
        this.maniFalling.SetActive(false);
        this.manoFalling.SetActive(false);
        this.thirdText.SetActive(false);
        this.masterD6.SetActive(true);
    }

    private void Update()
    {
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit2D raycastHit2D = Physics2D.Raycast(ray.origin, ray.direction);
            if (raycastHit2D.collider != null && raycastHit2D.collider.gameObject != null && !Play_pause.pause_bool)
            {
                if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "backboneMani" && !AnimalFirst.Dialogue6.isPlaying)
                {
                    thirdText.SetActive(false);
                    this.maniBackbone.SetActive(false);
                    this.manibeforeFall.SetActive(false);
                    this.maniFalling.SetActive(true);
                    this.isClickedMani = true;
                }
                if (Input.GetMouseButtonDown(0) && raycastHit2D.collider.name == "backboneMano" && !AnimalFirst.Dialogue6.isPlaying)
                {
                    thirdText.SetActive(false);
                    this.manoBackbone.SetActive(false);
                    this.manobeforeFall.SetActive(false);
                    this.isClickedMano = true;
                    this.manoFalling.SetActive(true);
                }
                // This runs in the same frame as the second backbone click, because that click's
                // raycast hit passes the outer test. Clearing both flags stops Dialogue7 from
                // restarting every following frame.
                if (this.isClickedMani && this.isClickedMano)
                {
                    AnimalFirst.Dialogue7.Play();
                    this.maniD7.SetActive(true);
                    this.manoD7.SetActive(true);
                    this.masterD7.SetActive(true);
                    this.isClickedMani = false;
                    this.isClickedMano = false;
                }
            }
        }
    }
}
