using UnityEngine;

/// <summary>
/// Hides next at start. DisplayNext shows it again and is reached only by name.
/// </summary>
public class DisplayNExt : MonoBehaviour {
	public GameObject next;

	// Use this for initialization
	void Start () {
		next.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void DisplayNext(){
		next.SetActive (true);
	}
}
