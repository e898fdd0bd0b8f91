/*
 * Start shows currentMaster and hides master2, ew and fly. DisplayMaster swaps currentMaster for
 * master2, plays ScreensAndDialogues.Dialogue2 and shows text_ew. DisplayWandF shows ew and fly.
 * textt hides currentMaster and shows text_ew without playing sound.
 */
using UnityEngine;

public class animationEventScript : MonoBehaviour
{
    public GameObject master2;
    public GameObject currentMaster;
    public GameObject ew;
    public GameObject fly;
    public GameObject text_ew;

    private void Start()
    {
        this.master2.SetActive(false);
        this.currentMaster.SetActive(true);
        this.ew.SetActive(false);
        this.fly.SetActive(false);
    }

    private void Update() { }

    private void DisplayMaster()
    {
        this.master2.SetActive(true);
        ScreensAndDialogues.Dialogue2.Play();
        this.currentMaster.SetActive(false);
        this.text_ew.SetActive(true);
    }

    private void DisplayWandF()
    {
        this.ew.SetActive(true);
        this.fly.SetActive(true);
    }

    private void textt()
    {
        this.currentMaster.SetActive(false);
        this.text_ew.SetActive(true);
    }
}
