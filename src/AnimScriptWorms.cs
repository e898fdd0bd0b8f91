using UnityEngine;

public class AnimScriptWorms : MonoBehaviour {
    public GameObject w1;
    public GameObject w2;
    public GameObject w3;
    public GameObject w4;
    public GameObject w5;
    // Use this for initialization
    void Start () {
        // All five objects start hidden; nothing in this class shows them again.
        w1.SetActive(false);
        w2.SetActive(false);
        w3.SetActive(false);
        w4.SetActive(false);
        w5.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
