/*
 * Loads and saves the player's topic progress for this chapter through a remote server, falling
 * back to PlayerPrefs. Start first probes the server. On error it uses the stored
 * "ch3_curent_topic" and shows chapter2 at once; otherwise chapter3load asks for the status and
 * maps reply markers to a topic number it caches. If an earlier upload failed ("offline_level" is
 * 1), upload_ch3 retries it. Other code raises the static topic1 to topic3 flags, and Update turns
 * each into one updatestatus call, which stores a topic locally, posts the status and records
 * success or failure for a later retry.
 */
using UnityEngine;
using System.Collections;

public class chap3status : MonoBehaviour {
	public GameObject loading;
	public GameObject chapter2;
	public bool online_status;
	public static bool topic1=false;
	public static bool topic2;
	public static bool topic3;
	public static bool topic4;
	public static bool topic5;
	/// <summary>
	/// Current topic number, taken from the server reply or from PlayerPrefs when offline.
	/// </summary>
	public static int  ch3_current_topic;
	/// <summary>
	/// Set true after any updatestatus attempt finishes, whether the post succeeded or failed.
	/// </summary>
	public static bool dataupload;
	private string lockUrl = "http://progress-server.example/chp2getstatus.php?";
	private string ch2Url =  "http://progress-server.example/chp2updatestatus.php?";
	// Use this for initialization

	IEnumerator Start () {

		print("online status"+PlayerPrefs.GetInt("offline_level"));
		print ("o"+ch3_current_topic);
		print ("sss"+PlayerPrefs.GetInt("ch3_curent_topic"));
		// Reachability probe: any error on this request is treated as offline.
		WWW hs_post = new WWW("http://progress-server.example");
		yield return hs_post;
		
		if(hs_post.error != null)
		{
			ch3_current_topic=PlayerPrefs.GetInt("ch3_curent_topic");
			
			print("ssnullss"+PlayerPrefs.GetInt("ch3_curent_topic"));
			print ("o"+ch3_current_topic);
			online_status=false;
			chapter2.SetActive(true);
			loading.SetActive(false);
			
		}else{
			
			online_status=true;
			StartCoroutine( chapter3load());
		}
		// The retry is started whether or not the server was reached; upload_ch3 itself does
		// nothing unless "ch3_current_level_upload" is 0.
		if(PlayerPrefs.GetInt("offline_level")==1){
			print("marks upload");
			StartCoroutine( upload_ch3());
		}	
	}


	
    // Update is called once per frame
	void Update () {
		// Clearing each flag right after starting the coroutine makes one raise send exactly one
		// update; topic4 and topic5 are never handled here.
		if(topic1==true){ StartCoroutine( updatestatus(1));topic1=false;print ("topic1");}
		if(topic2==true){StartCoroutine( updatestatus(2));topic2=false;print ("topic2");}
		if(topic3==true){ StartCoroutine( updatestatus(3));topic3=false;print ("topic3");}

		
	}
	IEnumerator chapter3load()
	{ string topic="T2";
		print (PlayerPrefs.GetString("username")+topic);
		string post_url =lockUrl+"uname2="+WWW.EscapeURL(PlayerPrefs.GetString("username"))+"&topic2="+WWW.EscapeURL(topic);
		WWW hs_post = new WWW(post_url);
		
		yield return hs_post;
		
		if(hs_post.error != null)
		{
			
			print("There was an error: " + hs_post.error );
			ch3_current_topic=PlayerPrefs.GetInt("ch3_curent_topic");
			
			loading.GetComponent<TextMesh>().text="Please wait for level status loading: Internet Error";
			chapter2.SetActive(true);
			loading.SetActive(false);
			
		}else{
			print("Scorepost" + hs_post.text);
			
			loading.GetComponent<TextMesh>().text="Please wait for level status loading...";
			
			// Markers are checked in order and the first match wins; the last three all map to 25.
			// If none matches, the topic keeps its prior value and neither loading nor chapter2
			// changes.
			if(hs_post.text.Contains("oneeee_secretkey000"))
			{	ch3_current_topic=11;
				
				PlayerPrefs.SetInt("ch3_curent_topic",ch3_current_topic);
				PlayerPrefs.Save();
				
				loading.SetActive(false);
				chapter2.SetActive(true);
			}else if(hs_post.text.Contains("zeroooo_secretkey000"))
			{
				ch3_current_topic=3;
				
				PlayerPrefs.SetInt("ch3_curent_topic",ch3_current_topic);
				PlayerPrefs.Save();

				loading.SetActive(false);
				chapter2.SetActive(true);
				
			}else if(hs_post.text.Contains("twoooo_secretkey000"))
			{
				ch3_current_topic=17;
				
				PlayerPrefs.SetInt("ch3_curent_topic",ch3_current_topic);
				PlayerPrefs.Save();

				chapter2.SetActive(true);
				loading.SetActive(false);
				
			}else if(hs_post.text.Contains("threee_secretkey000"))
			{
				ch3_current_topic=25;
				
				PlayerPrefs.SetInt("ch3_curent_topic",ch3_current_topic);
				PlayerPrefs.Save();
				loading.SetActive(false);
				chapter2.SetActive(true);
				
			}else if(hs_post.text.Contains("fourrr_secretkey000"))
			{
				ch3_current_topic=25;
				
				PlayerPrefs.SetInt("ch3_curent_topic",ch3_current_topic);
				PlayerPrefs.Save();
				loading.SetActive(false);
				chapter2.SetActive(true);
				
			}else if(hs_post.text.Contains("fiveee_secretkey000"))
			{
				ch3_current_topic=25;
				
				PlayerPrefs.SetInt("ch3_curent_topic",ch3_current_topic);
				PlayerPrefs.Save();
				loading.SetActive(false);
				chapter2.SetActive(true);
				
			}
			
		}
		
	}
	IEnumerator updatestatus (int status)
	{
		print(status);
		// Status 1 stores topic 10, 2 stores 17 and 3 stores 3; any other value stores nothing but
		// is still posted.
		if(status==1){
			PlayerPrefs.SetInt("ch3_curent_topic",10);
			PlayerPrefs.Save();
			
		}else if(status==2){
			PlayerPrefs.SetInt("ch3_curent_topic",17);
			PlayerPrefs.Save();
		}else if (status ==3){
			PlayerPrefs.SetInt("ch3_curent_topic",3);
			PlayerPrefs.Save();
		}
	
		string topic="T2";
		string post_url =ch2Url+"uname3="+WWW.EscapeURL(PlayerPrefs.GetString("username"))+"&topic3="+WWW.EscapeURL(topic)+"&status3="+status;
		WWW hs_post = new WWW(post_url);
		
		yield return hs_post;
		if(hs_post.isDone){print("upload di=one");}
		
		// On failure, the status is kept in "ch3_current_level_name" with the upload flag at 0 and
		// "offline_level" at 1, which is what Start and upload_ch3 use to resend it on the next
		// run.
		if(hs_post.error != null)
		{
			PlayerPrefs.SetInt("ch3_current_level_upload",0);
			PlayerPrefs.SetInt("test_offline",0);
			PlayerPrefs.SetInt("ch3_current_level_name",status);
			PlayerPrefs.SetInt("offline_level",1);
			
			print("There was an error: " + hs_post.error+PlayerPrefs.GetString("current_level_name"));
			dataupload=true;

			PlayerPrefs.Save();
			
		}else{
			PlayerPrefs.SetInt("ch3_current_level_upload",1);
			PlayerPrefs.SetInt("test_offline",1);
			PlayerPrefs.SetInt("ch3_current_level_name",status);
			print("Scolevehhhhhhhhhhhhhhhhhhhhhlrepost" + hs_post.text);
			PlayerPrefs.SetInt("offline_level",0);
			dataupload=true;
			PlayerPrefs.Save();
		}
		
		
	}
	IEnumerator upload_ch3()
	{
		// The default of 1 means no retry when the key was never saved.
		if(PlayerPrefs.GetInt("ch3_current_level_upload",1)==0){
			string topic="T2";
			string post_url =ch2Url+"uname3="+WWW.EscapeURL(PlayerPrefs.GetString("username"))+"&topic3="+WWW.EscapeURL(topic)+"&status3="+PlayerPrefs.GetInt("ch3_current_level_name");
			WWW hs_post = new WWW(post_url);
			
			yield return hs_post;
			if(hs_post.isDone){print("upload di=one");}
			
			// A failed retry leaves the flags set for the next launch; both outcomes hide loading
			// and reveal chapter2.
			if(hs_post.error != null)
			{
				PlayerPrefs.SetInt("ch3_current_level_upload",0);
				PlayerPrefs.SetInt("test_offline",0);
				PlayerPrefs.SetInt("offline_level",1);
				
				print("There was an error: " + hs_post.error+PlayerPrefs.GetString("current_level_name"));
				PlayerPrefs.Save();
				
				loading.SetActive(false);
				chapter2.SetActive(true);
			}else{
				PlayerPrefs.SetInt("ch3_current_level_upload",1);
				PlayerPrefs.SetInt("test_offline",1);
				print("Scolevehhhhhhhhhhhhhhhhhhhhhlrepost" + hs_post.text);
				PlayerPrefs.SetInt("offline_level",0);
				PlayerPrefs.Save();
				loading.SetActive(false);
				chapter2.SetActive(true);
			}
		}
		
	}
}
