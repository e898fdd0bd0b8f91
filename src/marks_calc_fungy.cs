using UnityEngine;

/// <summary>
/// Static marks shared across scenes; Start resets them so a replay begins from full marks.
/// </summary>
public class marks_calc_fungy : MonoBehaviour 
{
	public static float invert;
	public static float vert;
	public static  float m = 6;
	public static float q2 = 1;
	public static float q3 = 1;
	public static float q4 = 1;


	// Use this for initialization
	void Start () 
	{
		// Repeats the field initialisers, because statics keep their values between scene loads.
		m = 6;
		q2 = 1;
		q3 = 1;
		q4 = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
