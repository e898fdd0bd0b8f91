using UnityEngine;

/// <summary>
/// Drives a cell-part label: on release it grows, moves and reveals its description, then a shared
/// back flag undoes that and returns the label home.
/// </summary>
public class On_mosue_up : MonoBehaviour {

	public GameObject[] line;
	public GameObject[] discr;
	private GameObject curent;
	public GameObject[] white_line;
	public bool label_scale;
	private int id;
	private int id2;
	/// <summary>
	/// Static, so one Done_chrom press sets it for every label instance, and whichever instance
	/// finishes its return clears it for all.
	/// </summary>
	public static bool back=false;
	private float timer;
	private bool timer_star;
	private Color line_color;
	private Vector3 init_pos;
	void Start () {
		init_pos = gameObject.transform.localPosition;
		curent = gameObject;
	}
	/// <summary>
	/// The timer advances in FixedUpdate but is read in Update, so the windows below are hit only
	/// if a frame lands inside them.
	/// </summary>
	void FixedUpdate(){
		if(timer_star){
			timer+=Time.deltaTime;
		}
	}
	// Update is called once per frame
	void Update () {
		print( back);
		print( "label1 move back"+timer+"ssss"+timer_star);// convert to string
		if(label_scale){
			tweening(gameObject,GetComponent<Collider2D>().name);
		}
		// curent is this label itself (set in Start), so each label undoes its own opening.
		if(back){
			back_tweening(curent,curent.GetComponent<Collider2D>().name);
		}
		// The name comes from the collider on this same object, so it is the object's own name.
		if(gameObject.GetComponent<Collider2D>().name=="Label1_chromo"&&back){
			back_tweening(gameObject,GetComponent<Collider2D>().name);
			timer_star=true;
		     gameObject.transform.localScale=new Vector2(1,1);
			print ("label1 move back"+timer);
		      // The 0 to 0.1 second window starts the return tween once; the timer is not reset
		      // between these two steps.
		      if(timer>0 && timer<0.1f){
				LeanTween.moveLocal(gameObject,init_pos,0.5f);// back to the original position
				}
				else if(timer>2){
				print("colider"); // enable the collider
				GetComponent<Collider2D>().enabled=true;
				back=false;
				timer_star=false;
				timer=0;
			}
		}
	}
	/// <summary>
	/// Next_asses loads the assessment scene; Done_chrom only raises the shared back flag; any
	/// other name except Done_flag starts the label animation.
	/// </summary>
	void OnMouseUp(){
		if(GetComponent<Collider2D>().name=="Next_asses"){
			Application.LoadLevelAsync("Assesment");
		}
		if(GetComponent<Collider2D>().name=="Done_chrom"){
			back=true;

		}else if(GetComponent<Collider2D>().name!="Done_flag"){
			label_scale=true;
			timer_star=true;
		}
	}
	/// <summary>
	/// Runs every frame while label_scale is set and steps through timed phases: under 0.2 s scale
	/// and move, 1 to 2 s fade in the white lines, from 2 s show the description and stop.
	/// </summary>
	void tweening(GameObject g,string label_name){
		timer_star=true;
		switch (label_name) {
		case "Label1_chromo":
			// The collider is disabled here so further clicks cannot restart the sequence while it
			// plays.
			if (timer > 0 && timer < 0.2f) {
				GetComponent<Collider2D>().enabled=false; // disable thye colider to drag
				// Both axes take the current x scale times 1.5, so a label at scale 1 tweens to
				// 1.5 by 1.5 over 0.8 seconds.
				id = LeanTween.scale (gameObject, new Vector2 (gameObject.transform.localScale.x, gameObject.transform.localScale.x) * 1.5f, 0.8f).id;
				LeanTween.moveLocal (gameObject, new Vector3 (-850, 433, -1), 1); // move to the specified point
				LeanTween.alpha(line[0],0,0.5f); // alpha decrease means transparnctly increase


			} else if (timer>1 && timer<2) {
				LeanTween.alpha (white_line[0], 1, 0.5f); 
				LeanTween.alpha (white_line [0].transform.GetChild(0).gameObject, 1, 0.5f); 
			} else if (timer >= 2) {
				discr[0].SetActive(true);
				timer_star = false; 
				timer = 0; // reset the time
				label_scale = false; // to stop the scale 
			}


			break;
		case "Label2_flag":
			if (timer > 0 && timer < 0.2f) {
				GetComponent<Collider2D>().enabled=false; // disable thye colider to drag
				id = LeanTween.scale (gameObject, new Vector2 (gameObject.transform.localScale.x, gameObject.transform.localScale.x) * 1.5f, 0.8f).id;
				LeanTween.moveLocal (gameObject, new Vector3 (-850, 433, -1), 1); // move to the specified point
				LeanTween.alpha(line[1],0,0.5f); // alpha decrease means transparnctly increase
			} else if (timer>1 && timer<2) {
				LeanTween.alpha (white_line [1].transform.GetChild(0).gameObject, 1, 0.5f); 
				LeanTween.alpha (white_line [1].transform.GetChild(1).gameObject, 1, 0.5f); 
			} else if (timer >= 2) {
				discr[1].SetActive(true);
				timer_star = false; 
				timer = 0; // reset the time
				label_scale = false; // to stop the scale 
			}
			break;
		case "Label3_membrane":
			if (timer > 0 && timer < 0.2f) {
				GetComponent<Collider2D>().enabled=false; // disable thye colider to drag
				id = LeanTween.scale (gameObject, new Vector2 (gameObject.transform.localScale.x, gameObject.transform.localScale.x) * 1.5f, 0.8f).id;
				LeanTween.moveLocal (gameObject, new Vector3 (-850, 433, -1), 1); // move to the specified point
				LeanTween.alpha(line[2],0,0.5f); // alpha decrease means transparnctly increase
			} else if (timer>1 && timer<2) {
				LeanTween.alpha (white_line [2].transform.GetChild(0).gameObject, 1, 0.5f); 
				LeanTween.alpha (white_line [2].transform.GetChild(1).gameObject, 1, 0.5f); 
			} else if (timer >= 2) {
				discr[2].SetActive(true);
				timer_star = false; 
				timer = 0; // reset the time
				label_scale = false; // to stop the scale 
			}
			break;
		case "Label4_cellwall":
			if (timer > 0 && timer < 0.2f) {
				GetComponent<Collider2D>().enabled=false; // disable thye colider to drag
				id = LeanTween.scale (gameObject, new Vector2 (gameObject.transform.localScale.x, gameObject.transform.localScale.x) * 1.5f, 0.8f).id;
				LeanTween.moveLocal (gameObject, new Vector3 (-850, 433, -1), 1); // move to the specified point
				LeanTween.alpha(line[3],0,0.5f); // alpha decrease means transparnctly increase
			} else if (timer>1 && timer<2) {
				LeanTween.alpha (white_line [3].transform.GetChild(0).gameObject, 1, 0.5f); 
				LeanTween.alpha (white_line [3].transform.GetChild(1).gameObject, 1, 0.5f); 
			} else if (timer >= 2) {
				discr[3].SetActive(true);
				timer_star = false; 
				timer = 0; // reset the time
				label_scale = false; // to stop the scale 
			}
			break;
		case "Label5_caps":
			if (timer > 0 && timer < 0.2f) {
				GetComponent<Collider2D>().enabled=false; // disable thye colider to drag
				id = LeanTween.scale (gameObject, new Vector2 (gameObject.transform.localScale.x, gameObject.transform.localScale.x) * 1.5f, 0.8f).id;
				LeanTween.moveLocal (gameObject, new Vector3 (-850, 433, -1), 1); // move to the specified point
				LeanTween.alpha(line[4],0,0.5f); // alpha decrease means transparnctly increase
			} else if (timer>1 && timer<2) {
				LeanTween.alpha (white_line [4].transform.GetChild(0).gameObject, 1, 0.5f); 
				LeanTween.alpha (white_line [4].transform.GetChild(1).gameObject, 1, 0.5f); 
				LeanTween.alpha (white_line [4].transform.GetChild(2).gameObject, 1, 0.5f);

			} else if (timer >= 2) {
				discr[4].SetActive(true);
				timer_star = false; 
				timer = 0; // reset the time
				label_scale = false; // to stop the scale 
			}
			break;
		
		}
	}
	/// <summary>
	/// Undoes tweening for the given label name; only Label1_chromo and Label2_flag have a case, so
	/// other names do nothing.
	/// </summary>
	void back_tweening(GameObject g,string label_name){
		timer_star = true;
		switch (label_name) {
		case "Label1_chromo":
			line_color = line [0].GetComponent<SpriteRenderer> ().color;
			// Color channels are in the 0 to 1 range, so 255 is clamped to full opacity.
			line [0].GetComponent<SpriteRenderer> ().color = new Color (line_color.r, line_color.g, line_color.b, 255); // make line color visible
			Color w_line = white_line [0].GetComponent<SpriteRenderer> ().color; // initial color of white board
			Color w_line_child = white_line [0].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color; // intial color of white board key label
			white_line [0].GetComponent<SpriteRenderer> ().color = new Color (w_line.r, w_line.g, w_line.b, 0); // make it invisible after that
			white_line [0].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color = new Color (w_line_child.r, w_line_child.g, w_line_child.b, 0);
			discr [0].SetActive (false); // discription of the vlue
			timer_star = true;
			// The scale is set straight back to 1 by 1 without a tween, while the position is
			// tweened home.
			gameObject.transform.localScale=new Vector2(1,1);
			print ("label1 move back"+timer);
			if(timer>0 && timer<0.1f){
				LeanTween.moveLocal(gameObject,init_pos,0.5f);// back to the original position
				}
				else if(timer>2){
				print("colider"); // enable the collider;
				GetComponent<Collider2D>().enabled=true;
				back=false;
				timer_star=false;
				timer=0;
			}


			break;
		case "Label2_flag":
			print ("sdd");
			line_color = line [1].GetComponent<SpriteRenderer> ().color;
			line [1].GetComponent<SpriteRenderer> ().color = new Color (line_color.r, line_color.g, line_color.b, 255);
			w_line = white_line [1].GetComponent<SpriteRenderer> ().color;
			Color w_line_child_1 = white_line [1].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color;
			// The first child takes the parent's RGB and the second child takes the first child's
			// RGB, both with alpha 0.
			white_line [1].transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().color = new Color (w_line.r, w_line.g, w_line.b, 0);
			white_line [1].transform.GetChild (1).gameObject.GetComponent<SpriteRenderer> ().color = new Color (w_line_child_1.r, w_line_child_1.g, w_line_child_1.b, 0);
			discr [1].SetActive (false); // discription of the vlue
			timer_star = true;
			gameObject.transform.localScale=new Vector2(1,1);
			print ("label1 move back"+timer);
			if(timer>0 && timer<0.1f){
				LeanTween.moveLocal(gameObject,init_pos,0.5f);
			}
			else if(timer>2){
				print("colider");
				GetComponent<Collider2D>().enabled=true;
				back=false;
				timer_star=false;
				timer=0;
			}

			break;

		}

	}
}
