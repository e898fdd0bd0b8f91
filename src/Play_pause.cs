using UnityEngine;

/// <summary>
/// The play/pause control: a tap on its own collider pauses time and audio, as Session does, and a
/// second tap resumes them. Other scripts ignore taps while pause_bool is set.
/// </summary>
public class Play_pause : MonoBehaviour {
	public static bool pause_bool;

	void OnMouseDown () {
		pause_bool = !pause_bool;
		Time.timeScale = pause_bool ? 0 : 1;
		AudioListener.pause = pause_bool;
	}
}
