using UnityEngine;
using System.Collections;

/// <summary>
/// Chapter 2's progress, the twin of chap3status: the start scene comes from PlayerPrefs
/// "ch2_curent_topic", and a topic flag raised at a topic's end sends that status to the server.
/// </summary>
public class Chapter2status : MonoBehaviour {
	public static bool topic1;
	public static bool topic2;
	public static bool topic3;
	public static bool topic4;
	public static int ch2_current_topic;
	private string ch2Url = "http://progress-server.example/chp2updatestatus.php?";

	void Awake () {
		ch2_current_topic = PlayerPrefs.GetInt ("ch2_curent_topic");
	}

	void Update () {
		if (topic1) { topic1 = false; StartCoroutine (updatestatus (1)); }
		if (topic2) { topic2 = false; StartCoroutine (updatestatus (2)); }
		if (topic3) { topic3 = false; StartCoroutine (updatestatus (3)); }
		if (topic4) { topic4 = false; StartCoroutine (updatestatus (4)); }
	}

	IEnumerator updatestatus (int status) {
		string topic = "T1";
		string post_url = ch2Url + "uname3=" + WWW.EscapeURL (PlayerPrefs.GetString ("username")) + "&topic3=" + WWW.EscapeURL (topic) + "&status3=" + status;
		WWW hs_post = new WWW (post_url);
		yield return hs_post;
		PlayerPrefs.SetInt ("ch2_current_level_name", status);
		if (hs_post.error != null) {
			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetInt ("ch2_current_level_upload", 0);
			PlayerPrefs.SetInt ("offline_level", 1);
		} else {
			PlayerPrefs.SetInt ("ch2_current_level_upload", 1);
		}
		PlayerPrefs.Save ();
	}
}
