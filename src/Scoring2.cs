using UnityEngine;

public class Scoring2 : MonoBehaviour {
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each invertibrate that reaches this trigger adds one to HiddenCollider.InVertScore and is
	/// then destroyed.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "invertibrate" && other.gameObject != null) 
		{
			HiddenCollider.InVertScore++;
			Destroy (other.gameObject);
		}
	}
}
