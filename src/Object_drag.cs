/*
 * Stores the object's starting position at Start. mcqs_no is a static int shared by all instances
 * and starts at 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class Object_drag : MonoBehaviour {
	private Vector3 ini_pos;
	public string item=string.Empty;
	private bool flag;
	public static int mcqs_no=0;
	private float timer;
	void Start () {
		ini_pos = transform.position;
	}
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseUp(){
	}

}
