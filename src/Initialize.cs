using UnityEngine;

public class Initialize : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Touching InitializeObjects moves this object back to its start position three seconds later.
	/// </summary>
	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.name == "InitializeObjects") 
		{
			Invoke ("changeTransform", 3f);
		}
	}

	void changeTransform(){
		// Fixed screen position used as the restart point.
		this.transform.position = new Vector3 (1334f, 357f, 0f);
	}
}
