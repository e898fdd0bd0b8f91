/*
 * Runs a labelling activity: tapping a label tweens it to a fixed corner, fades its leader line,
 * fades in a white outline and then shows its description, while tapping a matching "Done_*"
 * button reverses this. Update drives both sequences every frame off timer, which FixedUpdate
 * advances while timer_star is set, and each step fires only inside a time window. label_See
 * counts distinct labels opened; at seven the "Done" object appears, and tapping it hands over to
 * next_act. Label colliders stay off from the start of a forward sequence until a reverse one
 * finishes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bacteria_activity : MonoBehaviour {
	
	public GameObject[] label;
	/// <summary>
	/// Distinct labels opened so far; Update shows Done once it reaches 7.
	/// </summary>
	public int label_See;
	/// <summary>
	/// One flag per label index 0-6 so reopening a label is not counted twice.
	/// </summary>
	public bool[] label_count;
	public GameObject Done;
	public GameObject[] line;
	public GameObject[] discr;
	public static bool back = false;
	public GameObject[] white_line;
	private static Dictionary<string, int> cx = new Dictionary<string, int> ();
	private int id;
	private int id2;
	public bool label_scale = false;
	private GameObject curent;
	public GameObject next_act;
	public static bool start_click = false;
	/// <summary>
	/// Label index whose sequence back_tweening undoes.
	/// </summary>
	private int index_back;
	private float timer = 0f;
	private bool timer_star = false;
	/// <summary>
	/// Local position of the opened label before it moved, used as the return target in
	/// back_tweening.
	/// </summary>
	private Vector3 init_pos;

	private Color line_color;
	public static GameObject start_cl = null;
	void Start () {
		back = false;
		start_click = false;
		for (int i=0; i<label.Length; i++) {
			label[i].GetComponent<Collider2D>().enabled = true;
		}
		// Requires a child named start_col; otherwise reading .gameObject on the null result
		// throws.
		start_cl = transform.FindChild ("start_col").gameObject;

	}
	void FixedUpdate()
	{
		if (timer_star)
		{
			timer += Time.deltaTime;
		}
	}
	// Update is called once per frame
	void Update () {
		if (label_scale) {
			tweening(curent,curent.GetComponent<Collider2D> ().name);
		}
		if (back) {
			timer_star = true;
			back_tweening(curent,curent.GetComponent<Collider2D> ().name,index_back);
		}
		if (Input.GetMouseButtonUp (0) && Play_pause.pause_bool == false && start_click == true) {
			print ("mouseup");
			// Checked before the raycast, so Done appears on the first release after the seventh
			// label, wherever it lands.
			if (label_See == 7)
			{
				Done.SetActive (true);
			}
			Vector2 touchPosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (touchPosition, Vector2.zero);
			
			if (hit.collider != null) {
				
				if(hit.collider.name == "Done")
				{
					print ("aaa");
					gameObject.SetActive(false);
					next_act.SetActive(true);
				}
				if (hit.collider.name == "Done_chrom") {
					// Each Done_* name maps to a fixed index that selects the label, line, outline
					// and description to restore.
					back = true;
					index_back = 0;
					curent = label [0];
					timer_star = true;
				} else if (hit.collider.name == "Done_flag") {
					back = true;
					index_back = 1;
					curent = label [1];
				} else if (hit.collider.name == "Done_mem") {
					back = true;
					index_back = 2;
					curent = label [2];
				} else if (hit.collider.name == "Done_wall") {
					back = true;
					index_back = 3;
					curent = label [3];
				} else if (hit.collider.name == "Done_cap") {
					back = true;
					index_back = 4;
					curent = label [4];
				} else if (hit.collider.name == "Done_pili") {
					back = true;
					index_back = 5;
					curent = label [5];
				} else if (hit.collider.name == "Done_cyt") {
					back = true;
					index_back = 6;
					curent = label [6];
				} else {
					// Any other collider is treated as a label to open; colliders go off so no
					// second label can start mid-sequence.
					for (int i=0; i<label.Length; i++) {
						label[i].GetComponent<Collider2D>().enabled = false;
					}
					init_pos = hit.collider.gameObject.transform.localPosition;
					label_scale = true;
					timer_star = true;
					curent = hit.collider.gameObject;
				}

			}
			

		}
	}
	/// <summary>
	/// Called every frame while label_scale is set; the first call for a label raises label_See and
	/// marks label_count, and every call passes the index to label_click for the timed steps. A
	/// name outside the seven cases does nothing, so label_scale stays set.
	/// </summary>
	void tweening(GameObject g,string label_name)
	{
		timer_star = true;
		switch (label_name) {
		case ("Label1_chromo"):
			if(label_count[0] == false)
			{
				label_See++;
				label_count[0] = true;
			}
			label_click(0);
			break;
		case("Label2_flag"):
			label_click(1);
			if(label_count[1] == false)
			{
				label_See++;
				label_count[1] = true;
			}
			break;
		case("Label3_membrane"):
			label_click(2);
			if(label_count[2] == false)
			{
				label_See++;
				label_count[2] = true;
			}
			break;
		case("Label4_cellwall"):
			if(label_count[3] == false)
			{
				label_See++;
				label_count[3] = true;
			}
			label_click(3);
			break;
		case("Label5_caps"):
			if(label_count[4] == false)
			{
				label_See++;
				label_count[4] = true;
			}
			label_click(4);
			break;
		case("Label6_pili"):
			label_click(5);
			if(label_count[5] == false)
			{
				label_See++;
				label_count[5] = true;
			}
			break;
		case("Label7_cyto"):
			if(label_count[6] == false)
			{
				label_See++;
				label_count[6] = true;
			}
			label_click(6);
			break;
		
		}



	}
	/// <summary>
	/// Runs every frame while back is set: it resets the label's scale, restores its line's alpha,
	/// clears the outline children and hides the description; the move back to init_pos starts in
	/// the first 0.1 s, and between 1 and 2 s colliders return and back, timer_star and timer are
	/// cleared.
	/// </summary>
	void back_tweening(GameObject g,string label_name,int index)
	{
		curent.transform.localScale = new Vector3 (1f, 1f, 1f);
		line_color = line [index].GetComponent<SpriteRenderer> ().color;
		line [index].GetComponent<SpriteRenderer> ().color = new Color (line_color.r, line_color.g, line_color.b, 255f);
		Color col_1 = white_line [index].transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().color;
		Color col_2 = white_line [index].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color;
		white_line [index].transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().color = new Color (col_1.r,col_1.g,col_1.b,0f);
		white_line [index].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color = new Color (col_2.r,col_2.g,col_2.b,0f);
		// Outlines for indices 4-6 have a third child that must also be cleared.
		if(index==4 || index==5 || index == 6)
		{
			Color col_3 = white_line [index].transform.GetChild (2).gameObject.GetComponent<SpriteRenderer>().color;
			white_line [index].transform.GetChild (2).gameObject.GetComponent<SpriteRenderer> ().color = new Color (col_3.r,col_3.g,col_3.b,0f);
		}
		discr [index].SetActive (false);
		timer_star = true;
		gameObject.transform.localScale = new Vector2 (1f, 1f);
		if (timer > 0 && timer < 0.1f) {
			curent.GetComponent<TextMesh> ().color = new Color (0f, 10f / 255f, 1f); // 0-1 channels: blue
			LeanTween.moveLocal (curent, init_pos, 0.5f);
		}
		
		if (timer > 1f && timer < 2f) {
			for (int i=0; i<label.Length; i++) {
				label[i].GetComponent<Collider2D>().enabled = true;
			}
			back = false;
			timer_star = false;
			timer = 0f;
		}
		}
	/// <summary>
	/// Stages the forward sequence by timer: before 0.2 s it scales the label by 1.5, moves it to
	/// (-850, 433) and fades its line; between 1 and 2 s it fades in the outline children; from 2 s
	/// it shows the description and clears timer, timer_star and label_scale so Update stops
	/// calling tweening.
	/// </summary>
	void label_click(int i)
	{
		if (timer > 0f && timer < 0.2f) {
			id = LeanTween.scale (curent.gameObject, new Vector2 (curent.gameObject.transform.localScale.x, curent.gameObject.transform.localScale.x) * 1.5f, 0.8f).id;
			LeanTween.moveLocal (curent.gameObject, new Vector3 (-850f, 433f, -1), 1f);
			LeanTween.alpha (line [i], 0f, 0.5f);
		} else if (timer > 1f && timer < 2f) {
			LeanTween.alpha (white_line [i].transform.GetChild (0).gameObject, 1f, 0.5f);
			LeanTween.alpha (white_line [i].transform.GetChild (1).gameObject, 1f, 0.5f);
			if(i==4 || i==5 || i == 6)
			{
				LeanTween.alpha (white_line [i].transform.GetChild (2).gameObject, 1f, 0.5f);
			}
		} else if (timer >= 2f) {
			discr [i].SetActive (true);
			timer_star = false;
			timer = 0f;
			label_scale = false;
		}
	}
}
