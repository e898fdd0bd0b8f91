/*
 * Jitters a camera's local position around where it sat on enable while Scene1.shakeMe is set, for
 * a timer that counts down to zero; otherwise Update calls Start to reset the timer and amplitude.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{

	public Transform camTransform;
	public float shake;
	public float shakeAmount;
	public float decreaseFactor = 1;
	public bool shakeme;
	Vector3 originalPos;

    void Start()
    {
		shakeme = false;
 shake = 1.5f;
		shakeAmount = 10f;
		
	}

	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = GetComponent(typeof(Transform)) as Transform;
		}
	}

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
	}

	void Update()
	{
		shakeme=Scene1.shakeMe;
		if (shakeme)
		{
			camShaker();
            
            
        }
		else
        {
            Start();
			print("no shaking");
        }
	}

	void camShaker()
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			// With decreaseFactor 1, the starting value of 1.5 gives about 1.5 seconds of shaking.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
