/*
 * Works as the fungi target, alongside AlgaeCollider: mushrooms, bread and orange are accepted,
 * frozen and tweened into fixed slots, while the other six named items play the second sound and
 * lower marks_calc_fungy.m by 0.5. After the third accepted item it raises the static
 * NextActivate1 that AlgaeCollider polls.
 */
using UnityEngine;

public class FungiAlgaeCol : MonoBehaviour {
	
	private int count;
	/// <summary>
	/// Static, so it is shared across instances and outlives this object; this class only ever sets
	/// it to true.
	/// </summary>
	public static bool NextActivate1;
	private AudioSource[] au;

	
	// Use this for initialization
	void Start () {
		au = GetComponents<AudioSource>(); 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.name == "mushrooms")
		{
			count++;
			au[0].Play();
			print ("collide bhAai");
			coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			coll.gameObject.GetComponent<Collider2D>().enabled = false;
			LeanTween.move(coll.gameObject, new Vector2(-853,197), 0.5f);
			// count reaches 3 after three accepted drops, in any order, for example mushrooms,
			// then orange, then bread.
			if (count == 3)
			{
				NextActivate1 = true;
			}
		}
		else if (coll.gameObject.name =="bread")
		{
			count++;
			au[0].Play();
			print ("collide bhAai");
			coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			coll.gameObject.GetComponent<Collider2D>().enabled = false;
			LeanTween.move(coll.gameObject, new Vector2(-833,-41), 0.5f);
			if (count == 3)
			{
				NextActivate1 = true;
			}
		}
		else if (coll.gameObject.name =="orange")
		{
			count++;
			au[0].Play();
			print ("collide bhAai");
			coll.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
			coll.gameObject.GetComponent<Collider2D>().enabled = false;
			LeanTween.move(coll.gameObject, new Vector2(-853,-293), 0.5f);
			if (count == 3)
			{
				NextActivate1 = true;
			}
		}
		if (coll.gameObject.name == "GreenTree")
		{
			print ("inco");
			au[1].Play();
			marks_calc_fungy.m-= 0.5f;
		}
		else if (coll.gameObject.name =="PondWater")
		{
			print ("inco");
			au[1].Play();
			marks_calc_fungy.m-= 0.5f;
		}
		else if (coll.gameObject.name =="seawed")
		{
			print ("inco");
			au[1].Play();
			marks_calc_fungy.m-= 0.5f;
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
