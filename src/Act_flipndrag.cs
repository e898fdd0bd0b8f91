using UnityEngine; 
using System.Collections.Generic; 
using System.Collections; 

public class Act_flipndrag : MonoBehaviour {
	public GameObject[] flip_cards;
	public GameObject[] cards;
	public GameObject[] inst_f;
	public static int card_number=0;
	static public bool next_card = false;
	public static float[] marks;
	public static int mistake_counter;
	private bool instructions_hidden;

	void Start () {
	}

	// Update is called once per frame
	void Update () {
		
	}

	void delay (){
		print ("complete");
	}

	/// <summary>
	/// After t seconds, hides both instruction objects and sets instructions_hidden. inst_f needs at least two
	/// entries.
	/// </summary>
	IEnumerator yeild_wait(float t) 
	{
		yield return new WaitForSeconds(t);
		inst_f[0].SetActive(false);
		inst_f[1].SetActive(false);
		instructions_hidden = true;
	}


}
