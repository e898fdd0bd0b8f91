/*
 * Runs the sign-in and sign-up screen: Start probes the portal, sets the online and offline flags,
 * and either resumes a saved session or turns on the login form. OnGUI draws whichever form
 * login_bool or signup_bool selects, and its buttons start the student_login or student_signup
 * coroutines, which send the fields as a query string and act on the text the server returns.
 * State passes between launches through PlayerPrefs: student_login writes check_save, username and
 * std_id, student_signup writes test_offline, and Start reads these to choose its branch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System;

public class Login : MonoBehaviour {

	private string secretKey = "mySecretKey";
	public GameObject pass_text;
	public string teacher_id = string.Empty ;
	/// <summary>
	/// Static so the entered username outlives this object; Start refills it from PlayerPrefs on
	/// the saved-session paths.
	/// </summary>
	public static string uname = string.Empty ;
	private string textt;
	public Sprite checked_box;
	public GameObject g_login,g_signup;
	private  string loginUrl= "http://portal.example/login.php?"; 
	private  string signupUrl = "http://portal.example/signup.php?";
	private  string loginUrl2= "http://192.168.1.250/public_html/login.php?"; 
	private  string signupUrl2 = "http://192.168.1.250/public_html/signup.php?";
	private  string loginUrl1= "http://localhost/public_html/login.php?"; 
	private  string signupUrl1 = "http://localhost/public_html/signup.php?";
	/// <summary>
	/// Compared against "ch2" in Start and student_login: when equal, a saved or successful login
	/// loads unit_screen instead of showing level_status_loading.
	/// </summary>
	public string code = string.Empty;
	public GameObject loading_text;
	private string pass = string.Empty; 
	/// <summary>
	/// login_bool and signup_bool choose which form OnGUI draws; each form's button clears one and
	/// sets the other, and a successful student_login clears login_bool.
	/// </summary>
	private bool login_bool;
	private bool signup_bool;
	public GameObject splash_screen;
	public static bool remember;
	public GameObject welcome_screen;
	public GUISkin skin;
	private string s_name = string.Empty;
	private string f_name = string.Empty;
	private string u_name = string.Empty;
	private string s_pass = string.Empty;
	public string keword = string.Empty;
	public string school_id = string.Empty;
	private float Fontsize;
	public GUIStyle Fontstyle = new GUIStyle ();
	public GUIStyle Fontstyle1 = new GUIStyle ();
	public GUIStyle textArea = new GUIStyle ();
	public GameObject level_status_loading;

	IEnumerator Start()
	{
		// Every launch starts logged out; only a successful student_login sets login back to 1.
		PlayerPrefs.SetInt ("login",0);
		PlayerPrefs.Save ();
		Data_passing.game_play = 0;
		// Font sizes scale with screen width: at 1000 pixels wide the small style gets 19 and the
		// main and text-area styles get 24.
		Fontstyle1.fontSize = (int)(0.019f * Screen.width);
		Fontsize = 0.024f * Screen.width;
		Fontstyle.fontSize = (int)Fontsize;
		textArea.fontSize = (int)Fontsize;
		Fontstyle.onNormal.textColor = Color.yellow;
		// A plain request to the portal root serves as a connectivity probe; any error counts as
		// offline.
		WWW hs_post = new WWW ("http://portal.example");
		yield return hs_post;

		if (hs_post.error != null) {
			pass_text.SetActive (true);
			PlayerPrefs.SetInt ("offline_level", 1);
			PlayerPrefs.Save ();
			pass_text.GetComponent<TextMesh> ().text = "Unable to connect to the Internet";
			Data_passing.net_bool = false;
			login_bool = false;
		} else {
			print ("online");
			Data_passing.net_bool = true;
			PlayerPrefs.SetInt ("offline_level", 0);
			PlayerPrefs.Save ();
			remember = true;
		}
		// check_save is set to 1 by a successful student_login, so these two branches resume a
		// saved session and the final else shows the login form.
		if (PlayerPrefs.GetInt ("check_save") == 1 && hs_post.error != null) 
		{
			PlayerPrefs.SetInt ("login",0);
			PlayerPrefs.Save ();
			pass_text.SetActive (true);
			pass_text.GetComponent<TextMesh> ().text = "Unable to connect to the Internet, proceeding with offline";
			uname = PlayerPrefs.GetString ("username");
			pass = PlayerPrefs.GetString ("password");
		
			// LoadLevel does not end this coroutine, so the lines after it still run; the code !=
			// "ch2" check below keeps level_status_loading off in that case.
			if (code == "ch2") {
				Application.LoadLevel ("unit_screen");
			}

			login_bool = false;
			if(code != "ch2"){
				level_status_loading.SetActive (true);
			}
		} 
		else if (PlayerPrefs.GetInt ("check_save") == 1 && hs_post.error == null) {
			if (code == "ch2") {
				Application.LoadLevel ("unit_screen");
			}
			// With test_offline at 0 this shows g_login and the loading text; once student_signup
			// has stored 1, the else path restores the saved username instead.
			if (PlayerPrefs.GetInt ("test_offline") == 0 && code != "ch2") {
				g_login.SetActive (true);
				print ("uploadimg status");
				loading_text.SetActive (true);
				login_bool = false;
			} else {
				print ("onlie 2");
				login_bool = false;
				uname = PlayerPrefs.GetString ("username");
				pass = PlayerPrefs.GetString ("password");
				if(code != "ch2"){
					level_status_loading.SetActive (true);
				}
			}
		}
		else 
		{
			// No saved session: hide the splash and let OnGUI draw the login form, whether or not
			// the probe succeeded.
			splash_screen.SetActive(false);
			login_bool = true;
		}
	}


	void Update()
	{
	}


	/// <summary>
	/// Called once per GUI event, several times a frame, so field values are reassigned on every
	/// call and a button returns true only on the event that completes the click.
	/// </summary>
	void OnGUI()
	{
		GUI.skin.settings.cursorColor = Color.blue;
		GUI.skin = skin;

		if(login_bool){
			// Positions are screen fractions minus the offsets a and b; at 1000x600 the username
			// field sits at (440, 198) with size 250x42.
			float a = 0.02f,b=0.02f;
			uname = GUI.TextField (new Rect (Screen.width * (0.46f-b), Screen.height * (0.35f-a), Screen.width * 0.25f, Screen.height* 0.07f), uname, textArea);
			GUI.Label (new Rect (Screen.width * (0.33f-b), Screen.height * (0.355f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Username:", Fontstyle);
			// The password field masks with '*' and accepts at most 25 characters.
			pass = GUI.PasswordField (new Rect (Screen.width * (0.46f-b), Screen.height * (0.45f-a), Screen.width * 0.25f, Screen.height* 0.07f), pass,'*',25,textArea);
			GUI.Label (new Rect (Screen.width * (0.33f-b), Screen.height * (0.46f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Password:", Fontstyle);

			if (GUI.Button (new Rect (Screen.width * (0.35f-b), Screen.height * (0.62f-a), Screen.width * 0.33f, Screen.height* 0.08f), "Sign In")) 
			{	
				print ("login");
					pass_text.GetComponent<TextMesh> ().text = "";
					StartCoroutine (student_login (uname, pass));
			}
			if (GUI.Button (new Rect (Screen.width * (0.35f-b), Screen.height * (0.72f-a), Screen.width * 0.33f, Screen.height* 0.08f), "Sign Up")) 
			{
				print ("signup");
				pass_text.GetComponent<TextMesh> ().text = "";
				login_bool = false;
				signup_bool = true;
			}

		}
		if (signup_bool) {
			// Drawn before the fields, so a click here flips back to the login form while the
			// signup fields still draw for the rest of this call.
			if (GUI.Button (new Rect (Screen.width * (0.6f), Screen.height * (0.8f), Screen.width * 0.33f, Screen.height* 0.1f), "Sign in!",Fontstyle1)) {
				print ("aaaa");
				signup_bool = false;
				login_bool = true;
				pass_text.GetComponent<TextMesh> ().text = "";
			}
			// The extra 0.2 lifts the whole form; the Register button's top lands at 1.07 - 0.22 =
			// 0.85 of the screen height.
			float a = 0.02f + 0.2f,b=0.02f;
			s_name = GUI.TextField (new Rect (Screen.width * (0.45f-b), Screen.height * (0.33f-a), Screen.width * 0.25f, Screen.height* 0.07f), s_name,textArea);
			GUI.Label (new Rect (Screen.width * (0.375f-b), Screen.height * (0.335f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Name:",Fontstyle);
			f_name = GUI.TextField (new Rect (Screen.width * (0.45f-b), Screen.height * (0.43f-a), Screen.width * 0.25f, Screen.height* 0.07f), f_name,textArea);
			GUI.Label (new Rect (Screen.width * (0.3f-b), Screen.height * (0.44f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Father name:",Fontstyle);

			u_name = GUI.TextField (new Rect (Screen.width * (0.45f-b), Screen.height * (0.53f-a), Screen.width * 0.25f, Screen.height* 0.07f), u_name,textArea);
			GUI.Label (new Rect (Screen.width * (0.32f-b), Screen.height * (0.535f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Username:",Fontstyle);
			s_pass = GUI.PasswordField (new Rect (Screen.width * (0.45f-b), Screen.height * (0.63f-a), Screen.width * 0.25f, Screen.height* 0.07f), s_pass,'*',25,textArea);
			GUI.Label (new Rect (Screen.width * (0.325f-b), Screen.height * (0.635f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Password:",Fontstyle);
			school_id = GUI.TextField (new Rect (Screen.width * (0.45f-b), Screen.height * (0.73f-a), Screen.width * 0.25f, Screen.height* 0.07f), school_id,textArea);
			GUI.Label (new Rect (Screen.width * (0.325f-b), Screen.height * (0.735f-a), Screen.width * 0.3f, Screen.height* 0.1f), "School id:",Fontstyle);
			teacher_id = GUI.TextField (new Rect (Screen.width * (0.45f-b), Screen.height * (0.83f-a), Screen.width * 0.25f, Screen.height* 0.07f), teacher_id,textArea);
			GUI.Label (new Rect (Screen.width * (0.325f-b), Screen.height * (0.835f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Teacher id:",Fontstyle);
			keword = GUI.TextField (new Rect (Screen.width * (0.45f-b), Screen.height * (0.93f-a), Screen.width * 0.25f, Screen.height* 0.07f), keword,textArea);
			GUI.Label (new Rect (Screen.width * (0.325f-b), Screen.height * (0.935f-a), Screen.width * 0.3f, Screen.height* 0.1f), "Secret id:",Fontstyle);	
			if (GUI.Button (new Rect (Screen.width * (0.38f-b), Screen.height * (1.07f-a), Screen.width * 0.33f, Screen.height* 0.07f), "Register")) {
				// Checks run in order and stop at the first failure: all seven fields filled,
				// teacher and school ids each exactly "1" to "5", then both names passing
				// IsAllLetters.
				if (s_name != string.Empty && f_name != string.Empty && u_name != string.Empty && s_pass != string.Empty && teacher_id != string.Empty && school_id !=string.Empty && keword != string.Empty) {
					// Exact string comparison, so " 3" or "03" is rejected; this also guarantees
					// int.Parse in student_signup receives a single digit.
					if (teacher_id != "1"&&teacher_id != "2"&&teacher_id != "3"&&teacher_id != "4"&&teacher_id != "5") {
						print ("teache digit name" +teacher_id);
						pass_text.GetComponent<TextMesh> ().text = "Please enter valid teacher id";
					} else if (school_id != "1"&&school_id != "2"&&school_id != "3"&&school_id != "4"&&school_id != "5") {
						print ("teache digit name");
						pass_text.GetComponent<TextMesh> ().text = "Please enter valid school id";
					} else if (!IsAllLetters (s_name) || !IsAllLetters (f_name)) {
						print ("non-digit name");
						pass_text.GetComponent<TextMesh> ().text = "Please enter valid values";
					} else {
						print ("register");
						StartCoroutine (student_signup (s_name, f_name, u_name, s_pass, teacher_id, school_id, keword));
						pass_text.GetComponent<TextMesh> ().text = "";
					}
				}else {
					print ("signoutempty field");
					pass_text.GetComponent<TextMesh> ().text = "Please fill the empty fields";
				}	
			}
		}
	}

	/// <summary>
	/// Parameters shadow the fields of the same names, so the values sent are the ones passed from
	/// OnGUI.
	/// </summary>
	IEnumerator student_login(string uname,string pass)
	{
		if (uname != string.Empty && pass != string.Empty) {


			// The Md5.Md5Sum result of the combined string travels as the hash parameter.
			string hash = Md5.Md5Sum (name + pass + secretKey);

			// The values go in the query string of a GET request; EscapeURL percent-encodes name
			// and password so characters such as & or spaces can't split the parameters.
			string post_url = loginUrl + "name=" + WWW.EscapeURL (uname) + "&pass=" + WWW.EscapeURL (pass) + "&hash=" + hash;

			// Post the URL to the site and create a download object to get the result.
			WWW hs_post = new WWW (post_url);

			yield return hs_post; // Wait until the download is done
			// Shown only after the response arrives and hidden again on both failure paths.
			loading_text.SetActive (true);
			// Any transport error is reported as no connection; otherwise a body containing
			// "Wrong" means rejected credentials, and any other body is taken as success.
			if (hs_post.error != null) {
				print ("There was an error: " + hs_post.error);
				loading_text.SetActive (false);
				pass_text.GetComponent<TextMesh> ().text = "Unable to connect to the Internet";
			} else if (hs_post.text.Contains ("Wrong")) {
				print ("There was an error: " + hs_post.error);
				pass_text.GetComponent<TextMesh> ().text = "Invalid username or password";
				loading_text.SetActive (false);
			} else {
				print ("session");
				string teach_var;
				teach_var = PlayerPrefs.GetString ("current_level_name", "T0");
				PlayerPrefs.Save ();
				pass_text.GetComponent<TextMesh> ().text = "";
				PlayerPrefs.SetInt ("login",1);
				PlayerPrefs.Save ();
				// The whole response body, minus trailing whitespace, becomes std_id, so a body of
				// "42\n" is stored as "42".
				PlayerPrefs.SetString ("std_id", hs_post.text.TrimEnd());
				PlayerPrefs.Save ();
				print ((PlayerPrefs.GetString ("std_id")) + "walamba");
				PlayerPrefs.SetString ("username", uname);
				// The password is not kept on the device: check_save and the username let a
				// returning user in.
				PlayerPrefs.SetInt ("check_save", 1);
				print (PlayerPrefs.GetInt ("check_save"));
				PlayerPrefs.Save ();

				// Hides the login form; with code "ch2" the next scene loads, otherwise
				// level_status_loading is shown and the coroutine ends after a 3-second wait.
				login_bool = false;
				if(code == "ch2"){
					Application.LoadLevel ("unit_screen");
				}else {
					level_status_loading.SetActive (true);
					yield return new WaitForSeconds (3f);
				}
			}
		} else {
			// An empty username or password sends no request.
			pass_text.GetComponent<TextMesh> ().text = "Please fill the empty fields";
		}


	}

	/// <summary>
	/// Called only after OnGUI's validation, so teacher_id1 and school_id1 are single digits 1 to 5
	/// and int.Parse cannot fail here.
	/// </summary>
	IEnumerator student_signup(string s_name,string f_name,string u_name, string s_pass,string teacher_id1,string school_id1,string keword)
	{
		print("techer id" + int.Parse(teacher_id1));

		pass_text.GetComponent<TextMesh>().text = "";
		string hash = Md5.Md5Sum(name + pass + secretKey);

		print ("signup" + school_id1 + ": " + teacher_id1);

		// TrimStart removes only leading whitespace from the name, father name, username and
		// keyword; trailing spaces and the password are sent as typed, and the ids go as parsed
		// integers.
		String post_url = signupUrl + "name=" + WWW.EscapeURL(s_name.TrimStart()) + "&sfname=" + WWW.EscapeURL(f_name.TrimStart()) + "&sname=" + WWW.EscapeURL(u_name.TrimStart()) + "&spass=" + WWW.EscapeURL (s_pass)+ "&teacher_id=" + int.Parse(teacher_id1)+ "&school_id=" + int.Parse(school_id1) + "&keyword=" + WWW.EscapeURL(keword.TrimStart()) + "&hash=" + hash;
		// Post the URL to the site and create a download object to get the result.
		WWW hs_post = new WWW (post_url);

		yield return hs_post; // Wait until the download is done
			
		// Responses are matched by substring in order, so a body containing both "exist" and
		// "Record Registered" is reported as a duplicate username.
		if (hs_post.error != null) {
			print ("There was an error: " + hs_post.error);
						loading_text.SetActive (false);
						pass_text.GetComponent<TextMesh>().text = "Unable to connect to the Internet";
		}else if (hs_post.text.Contains ("exist")) {
			pass_text.GetComponent<TextMesh> ().text = "Username already exists";
			// this. is needed because the parameters shadow the fields; clearing them empties the
			// username and password boxes so another name can be chosen.
			this.u_name = string.Empty;
			this.s_pass = string.Empty;

			print (hs_post.text);
		} else if (hs_post.text.Contains ("Record Registered")) {
			// A new registration resets the play_again counters and sets test_offline to 1, which
			// Start reads on a later saved-session launch.
			PlayerPrefs.SetInt ("play_again1", 0);
			PlayerPrefs.SetInt ("play_again", 0);
			PlayerPrefs.SetInt ("play_again2", 0);
			PlayerPrefs.SetInt ("play_again3", 0);
			PlayerPrefs.SetInt ("play_again4", 0);
			PlayerPrefs.SetInt ("test_offline", 1);
			PlayerPrefs.Save ();
			print ("other");

			signup_bool = false;
			login_bool = true;
		} else {
			// Any other body, including an empty one, is shown as a generic failure.
			pass_text.GetComponent<TextMesh>().text = "Error in signup";
		}
	}
	/// <summary>
	/// Accepts one or more Unicode letters, spaces, dots or hyphens and nothing else: "Anne-Marie
	/// J." passes, while "Ali2" and the empty string fail; a null argument makes Regex.IsMatch
	/// throw.
	/// </summary>
	public static bool IsAllLetters(string s)
	{
		if (!System.Text.RegularExpressions.Regex.IsMatch(s, @"^[\p{L} \.\-]+$"))
		{
			return false;
		}
		return true;
	}
}
