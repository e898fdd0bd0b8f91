using UnityEngine;

public class tiffenEvent : MonoBehaviour {
	public GameObject manoPopUp;
	public GameObject masterPopUp;
    public GameObject clicked;
	// Use this for initialization
	void Start () {
		manoPopUp.SetActive (false);
		masterPopUp.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Needs an AudioSource on the clicked object and Scene1.afterMerge2 set before it runs, or it
	/// throws.
	/// </summary>
	void PlayAnim()
    {
        clicked.GetComponent<AudioSource>().Play();
        print("anim");

        Scene1.afterMerge2.Play ();

		manoPopUp.SetActive (true);
		masterPopUp.SetActive (true);

		
	}
}
