/*
 * Sends assessment marks to a remote score service as HTTP GET queries, and keeps failed uploads
 * in PlayerPrefs so they can be sent again later. Update watches the static activity_done flags,
 * which other scripts raise. Each flag starts one post_score coroutine. That coroutine builds a
 * query, waits for the response, and sets the topic's PlayerPrefs flag to 1 on success. On failure
 * it saves the marks and sets the flag to 0. Start probes the server and, when conditions allow,
 * runs offline(), which replays the level-status update and every topic whose flag is 0.
 * Data_passing statics, PlayerPrefs keys and offline_done are the state these methods share.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Marks_upload : MonoBehaviour {
	/// <summary>
	/// Raised by other scripts when an activity finishes. Awake gives it five slots, and Update
	/// reads slots 0 to 3, which map to post_score_T1 through post_score_T4.
	/// </summary>
	public static bool[] activity_done;
	/// <summary>
	/// offline() sets slot n to true once a topic has nothing pending. Slots 0 to 4 follow T1, T2,
	/// T3, TT3 and T4, so the inspector array needs at least five elements.
	/// </summary>
	public bool[] offline_done;
	/// <summary>
	/// Every prefix ends in "?", so the parameters are appended directly, beginning with s_id= or
	/// uname=.
	/// </summary>
	private string score1Urlm= "http://scores.example/score_monocots.php?";//url for score query
	private string score1Url = "http://scores.example/score_breng.php?";//url for score query
	private string score2Url = "http://scores.example/score2.php?";//url for score query
	private string score3Url = "http://scores.example/score_vertebrates.php?";//url for score query
	private string score4Url = "http://scores.example/score_cop.php?";//url for score query
	private string scoreUrl = "http://scores.example/score.php?";//url for score query
	private string lockUrl = "http://scores.example/update_status.php?";//url for level status update
	private string score33Url= "http://scores.example/score_coa.php?";//url for score query
	private string score33Urli = "http://scores.example/score_invertebrates.php?";//url for score query
	void Awake ()
	{
		// The array is static and shared by every instance. Each Awake reallocates it, which
		// clears any flag raised before this component wakes.
		activity_done = new bool[5];
	}
	IEnumerator Start()
	{
		Data_passing.uploadedd = false;
		// The request to the server root only probes reachability. Its body is ignored, and only
		// the error decides net_bool.
		WWW	hs_post = new WWW ("http://scores.example");
		yield return hs_post;
		if (hs_post.error != null) {
			Data_passing.net_bool = false;
		} else {
			Data_passing.net_bool = true;
			PlayerPrefs.SetInt("offline_level",0);
			PlayerPrefs.Save();
		}
		print("inside level upload"+Data_passing.start_bool+"ss: "+Data_passing.net_bool+":"+PlayerPrefs.GetInt("test_offline")+"d"+PlayerPrefs.GetInt("check_save"));
		// Stored marks are resent only when all three conditions hold. check_save is read here but
		// never written in this file.
		if (Data_passing.start_bool && Data_passing.net_bool && PlayerPrefs.GetInt("check_save")==1) {
			print("inside level upload======"+Time.time);
			// offline runs as its own coroutine, so Start ends without waiting for the uploads.
			StartCoroutine (offline ());
			Data_passing.start_bool = true;
		}

	}
	void Update()
	{
		// The else-if chain handles at most one flag per frame, lowest index first. Flags raised
		// together go out on later frames. Each flag is cleared right after its coroutine starts,
		// so it is posted once.
		if (activity_done [0]) {
			// T1 receives its score as an argument. The other coroutines read
			// Assessment_controller statics before their first yield, which is still within this
			// frame.
			StartCoroutine (post_score_T1 (Assesment.b_score));
			activity_done [0] = false;
		}	
		else if (activity_done [1]) {
			print("bacteriamarks uploaded");
			StartCoroutine (post_score_T2 ());
			activity_done [1] = false;
		}
		else if (activity_done [2]) {
			print("vertebrates uploaded");
			StartCoroutine (post_score_T3 ());
			activity_done [2] = false;
		}
		else if (activity_done [3]) {
			print("plants uploaded");
			StartCoroutine (post_score_T4 ());
			activity_done [3] = false;
		}
	}

	/// <summary>
	/// Sends one score as q1. On error the score goes to T1_marks and T1 becomes 0, so offline()
	/// can resend it. On success T1 becomes 1. offline_level records the latest outcome: 1 after a
	/// failure, 0 after a success.
	/// </summary>
	IEnumerator post_score_T1(float score){
		// Only std_id is escaped. The float score is appended with its default string conversion.
		string post_url = score1Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+score;
		WWW hs_post = new WWW (post_url);
		yield return hs_post;
		// store details to database.
		if (hs_post.error != null) {
			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetFloat ("T1_marks",score);
			PlayerPrefs.SetInt("offline_level",1);
			// Clearing net_bool tells other scripts, for the rest of the session, that the server
			// was unreachable.
			Data_passing.net_bool=false;
			PlayerPrefs.SetInt ("T1",0);
			PlayerPrefs.Save ();
		} else {
			print ("Scoreposrrrrrrrrrrrrrrrt" + hs_post.text);
			PlayerPrefs.SetInt("offline_level",0);
			PlayerPrefs.SetInt("T1",1);
			PlayerPrefs.Save();
		}

	}
	/// <summary>
	/// Sends score_assess as q1 and topic_assess_marks[0..2] as q2 to q4, so the array needs at
	/// least three entries.
	/// </summary>
	IEnumerator post_score_T2(){
		print("marks id"+Assessment_controller.score_assess+"&q2"+Assessment_controller.topic_assess_marks[0]+"&q3"+Assessment_controller.topic_assess_marks[1]+"&q4"+Assessment_controller.topic_assess_marks[2]);
		string post_url = score2Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+Assessment_controller.score_assess+"&q2="+Assessment_controller.topic_assess_marks[0]+"&q3="+Assessment_controller.topic_assess_marks[1]+"&q4="+Assessment_controller.topic_assess_marks[2];
		print("marks id"+Assessment_controller.score_assess+"&q2"+Assessment_controller.topic_assess_marks[0]+"&q3"+Assessment_controller.topic_assess_marks[1]+"&q4"+Assessment_controller.topic_assess_marks[2]);
		WWW hs_post = new WWW (post_url);
		yield return hs_post;
		// store details to database.
		if (hs_post.error != null) {
			print ("There was an error: " + hs_post.error);
			// Saved as T2_marks1 to T2_marks4 in the same order that offline() reads them back as
			// q1 to q4.
			PlayerPrefs.SetFloat ("T2_marks1",Assessment_controller.score_assess);
			PlayerPrefs.SetFloat ("T2_marks2",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T2_marks3",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T2_marks4",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetInt ("T2",0);
			PlayerPrefs.SetInt("offline_level",1);
			Data_passing.net_bool=false;
			PlayerPrefs.Save ();
			print (PlayerPrefs.GetInt("offline_level"));
		} else {
			print ("Scorepost" + hs_post.text);
			PlayerPrefs.SetInt("offline_level",0);
			PlayerPrefs.SetInt("T2",1);
			PlayerPrefs.Save ();
		}

	}
	/// <summary>
	/// Sends topic_assess_marks[0..4] as q1 to q5, so the array needs five entries. A failure saves
	/// them as T3_marks1 to T3_marks5.
	/// </summary>
	IEnumerator post_score_T3(){
		print ("ddvertbrates marks upload");
		print(Assessment_controller.topic_assess_marks[0]);
		string post_url = score3Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+Assessment_controller.topic_assess_marks[0]+"&q2="+Assessment_controller.topic_assess_marks[1]+"&q3="+Assessment_controller.topic_assess_marks[2]+"&q4="+Assessment_controller.topic_assess_marks[3]+"&q5="+Assessment_controller.topic_assess_marks[4];
		WWW hs_post = new WWW (post_url);
		yield return hs_post;
		// store details to database.
		if (hs_post.error != null) {
			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetFloat ("T3_marks1",Assessment_controller.topic_assess_marks[0]);
			PlayerPrefs.SetFloat ("T3_marks2",Assessment_controller.topic_assess_marks[1]);
			PlayerPrefs.SetFloat ("T3_marks3",Assessment_controller.topic_assess_marks[2]);
			PlayerPrefs.SetFloat ("T3_marks4",Assessment_controller.topic_assess_marks[3]);
			PlayerPrefs.SetFloat ("T3_marks5",Assessment_controller.topic_assess_marks[4]);

			PlayerPrefs.SetInt("offline_level",1);
			Data_passing.net_bool=false;
			PlayerPrefs.SetInt ("T3",0);
			PlayerPrefs.Save ();
		} else {
			print ("Scorepost" + hs_post.text);
			PlayerPrefs.SetInt("offline_level",0);
			PlayerPrefs.SetInt("T3",1);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Follows the same pattern as T1, using score_assess and the T4 and T4_marks keys.
	/// </summary>
	IEnumerator post_score_T4(){
		string post_url = score4Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+Assessment_controller.score_assess;
		WWW hs_post = new WWW (post_url);
		yield return hs_post;
		// store details to database.
		if (hs_post.error != null) {
			PlayerPrefs.SetInt("offline_level",1);
			print ("There was an error: " + hs_post.error);
			PlayerPrefs.SetFloat ("T4_marks",Assessment_controller.score_assess);
			Data_passing.net_bool=false;
			PlayerPrefs.SetInt ("T4",0);
			PlayerPrefs.Save ();
		} else {
			print ("Scorepost" + hs_post.text);
			PlayerPrefs.SetInt("offline_level",0);
			PlayerPrefs.SetInt("T4",1);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Each request is awaited before the next begins, so requests never overlap. A topic is
	/// pending when its flag equals 0. GetInt defaults to 1, so a key never written counts as
	/// already uploaded.
	/// </summary>
	IEnumerator offline(){//upload marks and locking database value
		// test_offline is set to 1 only at the end of this method, in the branch where T4 has
		// nothing pending. Until then the level status is sent on every run.
		if (PlayerPrefs.GetInt ("test_offline") == 0) {
			string post_url = lockUrl + "uname=" + WWW.EscapeURL (PlayerPrefs.GetString ("username")) + "&topic=" + WWW.EscapeURL (PlayerPrefs.GetString ("current_level_name"))+"&status="+1;
			// current_level_upload stays 0 until the same closing branch sets it to 1.
			PlayerPrefs.SetInt ("current_level_upload", 0);
			print (("level staus upload")+PlayerPrefs.GetString ("current_level_name"));
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			if (hs_post.error != null) {
				Data_passing.net_bool = false;
				print ("There was an error: " + hs_post.error);
			} else {
				print ("Scorepost" + hs_post.text);
			}		
		}
		// The else-if tests for exactly 1, so a stored value other than 0 or 1 leaves
		// offline_done[0] unchanged.
		if(PlayerPrefs.GetInt ("T1",1)==0){
			print("offline marks t1");
			string post_url = score1Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetFloat("T1_marks");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				Data_passing.net_bool = false;
				print ("There was an error: " + hs_post.error);
				// A failed resend leaves T1 at 0 and offline_done[0] false, so the next run of
				// offline() tries again.
				PlayerPrefs.SetInt ("T1",0);
				PlayerPrefs.Save ();
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt ("T1",1);
				PlayerPrefs.Save();
				offline_done [0] = true;
			}
		}else if(PlayerPrefs.GetInt("T1",1)==1){
			offline_done[0]=true;
		}
		if(PlayerPrefs.GetInt ("T2",1)==0){
			print("offline marks t2");
			string post_url = score2Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetFloat("T2_marks1")+"&q2="+PlayerPrefs.GetFloat("T2_marks2")+"&q3="+PlayerPrefs.GetFloat("T2_marks3")+"&q4="+PlayerPrefs.GetFloat("T2_marks4");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				print ("There was an error: " + hs_post.error);
				Data_passing.net_bool=false;
				PlayerPrefs.SetInt ("T2",0);
				PlayerPrefs.Save ();
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt("T2",1);
				PlayerPrefs.Save ();
				offline_done [1] = true;
			}
		}else if(PlayerPrefs.GetInt("T2",1)==1){
			offline_done[1]=true;
		}
		if(PlayerPrefs.GetInt("T3",1)==0){
			string post_url = score3Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetFloat("T3_marks1") + "&q2=" +PlayerPrefs.GetFloat("T3_marks2")+ "&q3=" +PlayerPrefs.GetFloat("T3_marks3")+"&q4="+PlayerPrefs.GetFloat("T3_marks4") + "&q5="+PlayerPrefs.GetFloat("T3_marks5");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				Data_passing.net_bool=false;
				print ("There was an error: " + hs_post.error);
				PlayerPrefs.SetInt ("T3",0);
				PlayerPrefs.Save ();
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt("T3",1);
				PlayerPrefs.Save ();
				offline_done [2] = true;
			}

		}else if(PlayerPrefs.GetInt("T3",1)==1){
			offline_done[2]=true;
		}
		// The stored values q1 to q6 go out under the parameters q1, q2, q4, q5, q6 and q7, in
		// that order. For example, the value stored as q3 is sent as q4.
		if(PlayerPrefs.GetInt("TT3",1)==0){
			print("offline marks t3");
			string post_url = scoreUrl + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetFloat("q1")+"&q2="+PlayerPrefs.GetFloat("q2")+"&q4="+PlayerPrefs.GetFloat("q3")+"&q5="+PlayerPrefs.GetFloat("q4")+"&q6="+PlayerPrefs.GetFloat("q5")+"&q7="+PlayerPrefs.GetFloat("q6");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				Data_passing.net_bool=false;
				print ("There was an error: " + hs_post.error);
				PlayerPrefs.SetInt ("TT3",0);
				PlayerPrefs.Save ();
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt("TT3",1);
				PlayerPrefs.Save ();
				offline_done [3] = true;
			}

		}else if(PlayerPrefs.GetInt("TT3",1)==1){
			offline_done[3]=true;
		}
		// These marks are read with GetInt, while the other topics use GetFloat. Tm9, Taa and Tinv
		// update offline_level but set no offline_done slot.
		if(PlayerPrefs.GetInt("Tm9",1)==0){
			string post_url = score1Urlm + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetInt("Tm9_marks1")+"&q2="+PlayerPrefs.GetInt("Tm9_marks2")+"&q3="+PlayerPrefs.GetInt("Tm9_marks3")+"&q4="+PlayerPrefs.GetInt("Tm9_marks4");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				print ("There was an error: " + hs_post.error);
				PlayerPrefs.SetInt ("Tm9",0);
				PlayerPrefs.SetInt("offline_level",1);
				Data_passing.net_bool=false;
				PlayerPrefs.Save ();
				print (PlayerPrefs.GetInt("offline_level"));
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt("offline_level",0);
				PlayerPrefs.SetInt("Tm9",1);
				PlayerPrefs.Save ();
			}

		}
		if(PlayerPrefs.GetInt("Taa",1)==0){
			// The keys Ta_marks1, Ta_marks11, Ta_marks2, Ta_marks3 and Ta_marks4 map to q1 through
			// q5 in that order.
			string post_url = score33Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetFloat("Ta_marks1")+"&q2="+PlayerPrefs.GetFloat("Ta_marks11")+"&q3="+PlayerPrefs.GetFloat("Ta_marks2")+"&q4="+PlayerPrefs.GetFloat("Ta_marks3")+"&q5="+PlayerPrefs.GetFloat("Ta_marks4");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				PlayerPrefs.SetInt("offline_level",1);
				print ("There was an error: " + hs_post.error);
				Data_passing.net_bool=false;
				PlayerPrefs.SetInt ("Taa",0);
				PlayerPrefs.Save ();
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt("offline_level",0);
				PlayerPrefs.SetInt("Taa",1);
				PlayerPrefs.Save ();
			}

		}
		if(PlayerPrefs.GetInt("Tinv",1)==0){
			string post_url = score33Urli + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetFloat("Tin_marks1")+"&q2="+PlayerPrefs.GetFloat("Tin_marks2");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				PlayerPrefs.SetInt("offline_level",1);
				print ("There was an error: " + hs_post.error);
				Data_passing.net_bool=false;
				PlayerPrefs.SetInt ("Tinv",0);
				PlayerPrefs.Save ();
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt("offline_level",0);
				PlayerPrefs.SetInt("Tinv",1);
				PlayerPrefs.Save ();
			}

		}
		// T4 is handled last, and every path through its branches sets level_load_inf, which marks
		// the end of the replay.
		if(PlayerPrefs.GetInt("T4",1)==0){
			print("offline marks t4");
			string post_url = score4Url + "s_id=" + WWW.EscapeURL (PlayerPrefs.GetString ("std_id")) + "&activity=" + WWW.EscapeURL ("Done") + "&q1="+PlayerPrefs.GetFloat("T4_marks");
			WWW hs_post = new WWW (post_url);
			yield return hs_post;
			// store details to database.
			if (hs_post.error != null) {
				Data_passing.net_bool=false;
				print ("There was an error: " + hs_post.error);
				PlayerPrefs.SetInt ("T4",0);
				PlayerPrefs.Save ();
				Data_passing.level_load_inf=true;
			} else {
				print ("Scorepost" + hs_post.text);
				PlayerPrefs.SetInt("T4",1);
				PlayerPrefs.Save ();
				offline_done [4] = true;
				Data_passing.level_load_inf=true;

			}
		}else if(PlayerPrefs.GetInt("T4",1)==1){
			// Only when T4 had nothing pending does this branch mark the whole upload as complete.
			// It sets uploadedd, current_level_upload, test_offline, which makes later runs skip
			// the level-status request, and Login.remember. After a T4 resend these stay unset
			// until a later run.
			offline_done[4]=true;
			Data_passing.uploadedd=true;
			print("after yield"+Time.time);
			PlayerPrefs.SetInt ("current_level_upload", 1);
			PlayerPrefs.SetInt ("test_offline", 1);
			Login.remember = true;
			PlayerPrefs.Save ();
			Data_passing.level_load_inf=true;
		}
	}
}
