using UnityEngine;

/// <summary>
/// ChangeScreen takes no arguments and is not called in this file.
/// </summary>
public class AnimEvents : MonoBehaviour {

	public GameObject LunchBox_Bg;
	public GameObject bgCharacter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ChangeScreen(){
		LunchBox_Bg.SetActive (true);
		bgCharacter.SetActive (false);
	
	}
}
