using UnityEngine;

/// <summary>
/// Forces this renderer to draw at order 21 within its sorting layer.
/// </summary>
public class sorting_layer : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		gameObject.GetComponent<Renderer> ().sortingOrder = 21;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
