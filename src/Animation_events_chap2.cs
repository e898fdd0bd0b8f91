using UnityEngine;

/// <summary>
/// Chapter 2's animation-event receiver. Chapter2_main reads the flags: click_bool re-opens taps,
/// other_bool moves to the next scene, inst_bool shows instruction[insruction_id]; chap2_fight
/// opens the fight on fight_click_bool.
/// </summary>
public class Animation_events_chap2 : MonoBehaviour {
	public static bool other_bool;
	public static bool click_bool;
	public static bool inst_bool;
	public static bool fight_click_bool;
	public static int insruction_id;

	// Called by a clip when its scene is ready for taps.
	public void click_event () {
		click_bool = true;
	}

	// Called by a clip when the fight may begin.
	public void fight_event () {
		fight_click_bool = true;
	}
}
