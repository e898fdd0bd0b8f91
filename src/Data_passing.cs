using UnityEngine;

/// <summary>
/// Values handed from one scene to the next: connection state, the chosen unit, topic and sub-topic,
/// and the topic statuses that topic_lock reads at [1] to [8].
/// </summary>
public class Data_passing {
	public static bool net_bool;
	// Marks_upload re-syncs only while this is set; bacteria_mcqs clears it at a topic's end.
	public static bool start_bool = true;
	public static bool level_load_inf;
	public static bool uploadedd;
	public static int game_play;
	public static int unit;
	public static int topic;
	public static string current_sub_topic = string.Empty;
	public static int[] topic_status = new int[9];
}
