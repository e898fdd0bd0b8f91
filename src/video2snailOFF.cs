using UnityEngine;

/// <summary>
/// Shows the snail first. onOFF swaps to the earthworm and is reached only by name.
/// </summary>
public class video2snailOFF : MonoBehaviour {
	public GameObject Snail;
	public GameObject Earthworm;
	// Use this for initialization
	void Start () {
		Snail.SetActive (true);
		Earthworm.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void onOFF(){
		Snail.SetActive (false);
		Earthworm.SetActive (true);
	}
}
