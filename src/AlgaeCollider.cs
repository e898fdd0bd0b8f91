/*
 * Scores a drag-and-drop sorting round for one target: the three accepted items (GreenTree,
 * PondWater, seawed) snap into fixed slots and play one sound. Six other named items play a second
 * sound and take 0.5 from the shared marks_calc_fungy.m. Once three accepted items have landed
 * here and FungiAlgaeCol has set its static NextActivate1, Update reveals the next button, and
 * clicking that button swaps current for next1.
 */
using UnityEngine;

public class AlgaeCollider : MonoBehaviour {
	
	private int count;
	private bool nextAct2;
	public GameObject current;
	public GameObject next1;
	public GameObject next;
	/// <summary>
	/// GetComponents order matters: index 0 is the correct-drop sound and index 1 the wrong-drop
	/// sound, so this object needs at least two AudioSource components.
	/// </summary>
	private AudioSource[] au;
	private string scor3Url = "http://localhost/public_html/score3.php?";
	
	
	// Use this for initialization
	void Start () {
		next.SetActive(false);
		au = GetComponents<AudioSource>(); 
		
	}
	
	// Update is called once per frame
	void Update () {
		// Both sorting targets must be complete before the button appears; this is checked every
		// frame, so whichever target finishes last triggers it.
		if (FungiAlgaeCol.NextActivate1 && nextAct2) {
			next.SetActive(true);
		}
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
		{
			if (hit.collider != null)
			{
			    if (hit.collider.gameObject != null && Input.GetMouseButtonDown(0) && hit.collider.name=="next") {
					current.SetActive(false);
					next1.SetActive(true);
				}
				
			}
		}
	}
	
	
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.name == "GreenTree")
		{
			count++;
			au[0].Play();
			print ("collide bhAai");
			// Making the item kinematic and disabling its collider stops its physics and any
			// further collisions from it, so each accepted item adds to count once.
			coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			coll.gameObject.GetComponent<Collider2D>().enabled = false;
			LeanTween.move(coll.gameObject, new Vector2(793,213), 0.5f);
			if (count == 3)
			{
				nextAct2 = true;
			}
		}
		else if (coll.gameObject.name =="PondWater")
		{
			count++;
			au[0].Play();
			print ("collide bhAai");
			coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			coll.gameObject.GetComponent<Collider2D>().enabled = false;
			LeanTween.move(coll.gameObject, new Vector2(786f,-33), 0.5f);
			if (count == 3)
			{
				nextAct2 = true;
			}
		}
		else if (coll.gameObject.name =="seawed")
		{
			au[0].Play();
			count++;
			print ("collide bhAai");
			coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			coll.gameObject.GetComponent<Collider2D>().enabled = false;
			LeanTween.move(coll.gameObject, new Vector2(803,-286), 0.5f);
			if (count == 3)
			{
				nextAct2 = true;
			}
		}
		if (coll.gameObject.name == "mushrooms")
		{
			print ("inco");
			au[1].Play();
			marks_calc_fungy.m-= 0.5f;
		}
		else if (coll.gameObject.name =="bread")
		{
			marks_calc_fungy.m-= 0.5f;
			au[1].Play();
			print ("inco");
		}
		else if (coll.gameObject.name =="orange")
		{
			marks_calc_fungy.m-= 0.5f;
			au[1].Play();
			print ("inco");
			
		}
		else if (coll.gameObject.name =="egg")
		{
			print ("inco");
			au[1].Play();
			marks_calc_fungy.m-= 0.5f;
		}
		else if (coll.gameObject.name =="flower")
		{
			print ("inco");
			au[1].Play();
			marks_calc_fungy.m-= 0.5f;
		}
		else if (coll.gameObject.name =="Pen")
		{
			print ("inco");
			au[1].Play();
			marks_calc_fungy.m-= 0.5f;
		}
	}
	
	
}
