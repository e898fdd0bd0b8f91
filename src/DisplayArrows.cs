using UnityEngine;

public class DisplayArrows : MonoBehaviour {
	
	public GameObject arrow1;
	public GameObject arrow2;
	public GameObject arrow3;
	
	// Use this for initialization
	void Start () {
		arrow1.SetActive (false);
		arrow2.SetActive (false);
		arrow3.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Shows the first arrow, then the second two seconds later; the third is shown only when
	/// display3 is called.
	/// </summary>
	void display(){
		arrow1.SetActive (true);
		Invoke ("display2", 2);
	}
	void display2(){
		arrow2.SetActive (true);
	}
	void display3(){
		arrow3.SetActive (true);
	}
}
