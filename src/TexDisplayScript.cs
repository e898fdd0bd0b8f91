using UnityEngine;

public class TexDisplayScript : MonoBehaviour {
	public GameObject Text1;
	// Use this for initialization
	void Start () {
		Text1.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Shows Text1, then hides it again six seconds later.
	/// </summary>
	void DisplayText(){
		Text1.SetActive (true);
		Invoke ("HideText", 6f);
	}
	void HideText(){
		Text1.SetActive (false);
	}
}
