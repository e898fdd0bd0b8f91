/*
 * Loads the unit_screen scene when this object's collider is clicked and released.
 */
using UnityEngine;

public class backch4 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		print("sssdfsfssss");
	}

	void OnMouseUp()
	{
		Application.LoadLevel("unit_screen");

		print("sssdfsfs");
	}
}
