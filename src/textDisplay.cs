using UnityEngine;

public class textDisplay : MonoBehaviour {
    public GameObject Text1;
    
    // Use this for initialization
    void Start () {
        Text1.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Called by name, for example from an animation event, to reveal the text hidden at start.
    /// </summary>
    void displayText()
    {
        Text1.SetActive(true);
    }
}
