/*
 * Each object tagged "Vertibrate" that enters this trigger adds one to HiddenCollider.VertScore
 * and is destroyed.
 */
using UnityEngine;

public class Scoring : MonoBehaviour {
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Vertibrate" && other.gameObject != null) 
		{
			HiddenCollider.VertScore++;
			Destroy (other.gameObject);
		}
	}
}
