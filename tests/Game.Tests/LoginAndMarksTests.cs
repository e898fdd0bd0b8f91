/*
 * Drives the Login and Marks_upload components through simulated frames, clicks and typing, then
 * checks the message text, PlayerPrefs keys, loaded scene and server records they leave behind.
 * Each test builds its scene from nothing: the constructor clears static state, LoginScreen wires
 * a Login with every object it touches, and Press and Fill find controls in Host.gui, the list of
 * what OnGUI drew. Tests that call Online() get a server whose marks and levelStatus dictionaries
 * they read back. Tests that do not call it take the no-connection path. A control can only be
 * found after a frame has drawn it, so every click is followed by at least one Host.Frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Login and sign-up, marks upload and offline re-sync, through the server stand-in.</summary>
public class LoginAndMarksTests : World {
	/// <summary>
	/// Login, Data_passing and Assessment_controller keep these values in static fields, so without
	/// this reset one test's login or scores would carry into the next.
	/// </summary>
	public LoginAndMarksTests() {
		Login.uname = string.Empty;
		Login.remember = false;
		Data_passing.net_bool = false;
		Data_passing.start_bool = true;
		Assessment_controller.score_assess = 0;
		Assessment_controller.topic_assess_marks = null;
	}

	Login login;

	/// <summary>
	/// The code selects the chapter: the tests expect "ch2" to load unit_screen after login, and
	/// any other code to show level_status_loading instead. The three frames let Login run its
	/// start-up check and draw the form before the test reads it.
	/// </summary>
	Login LoginScreen(string code = "ch2") {
		MainCamera();
		login = Obj("login").AddComponent<Login>();
		login.code = code;
		login.skin = new GUISkin();
		login.pass_text = Obj("pass_text");
		login.pass_text.AddComponent<TextMesh>();
		login.pass_text.SetActive(false);
		login.loading_text = Obj("loading_text"); login.loading_text.SetActive(false);
		login.level_status_loading = Obj("level_status_loading"); login.level_status_loading.SetActive(false);
		login.g_login = Obj("g_login"); login.g_login.SetActive(false);
		login.splash_screen = Obj("splash_screen");
		Host.Frames(3);
		return login;
	}

	/// <summary>
	/// pass_text is where Login writes its notices. It reads as an empty string after a successful
	/// sign-in or registration.
	/// </summary>
	string Message => login.pass_text.GetComponent<TextMesh>().text;

	/// <summary>
	/// GUI rects count y down from the top while Host.Click counts it up from the bottom, so the
	/// centre is flipped. On a 768-high screen, a rect at y 100 with height 40 is clicked at 768 -
	/// 120 = 648.
	/// </summary>
	static void ClickAt(Rect r) { Host.Click(r.x + r.width / 2, Screen.height - (r.y + r.height / 2)); }

	/// <summary>Clicks the button with this label where OnGUI drew it, and lets the server answer.</summary>
	static void Press(string label) {
		// Single throws if the label is missing or drawn twice, so pressing a button on a form
		// that is not showing fails the test.
		ClickAt(Host.gui.Single(c => c.kind == "Button" && c.text == label).rect);
		Host.Frames(3);
	}

	/// <summary>Clicks the n-th text or password field drawn, erases it and types the text.</summary>
	static void Fill(int n, string text) {
		// Text and password fields are counted together, in the order OnGUI drew them.
		var field = Host.gui.Where(c => c.kind.EndsWith("Field")).ElementAt(n);
		ClickAt(field.rect);
		// One backspace per character already shown empties the field first, so Fill replaces its
		// text rather than appending to it.
		Host.Type(new string('\b', field.text.Length) + text);
		Host.Frame();
	}

	/// <summary>
	/// Fills fields 0 to n-1 in order, for example the sign-in form's name and password.
	/// </summary>
	static void FillAll(params string[] texts) { for (int i = 0; i < texts.Length; i++) Fill(i, texts[i]); }

	/// <summary>
	/// The sign-in form counts as shown while a control with the text "Sign In" is drawn.
	/// </summary>
	static bool FormShown => Host.gui.Any(c => c.text == "Sign In");

	[Fact]
	public void OfflineShowsTheNoticeAndASavedUserGoesOnOffline() {
		LoginScreen();
		Assert.True(login.pass_text.activeSelf);
		Assert.Equal("Unable to connect to the Internet", Message);
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));
		Assert.False(login.splash_screen.activeSelf);
		Assert.True(FormShown);
		FillAll("ali", "secret");
		Press("Sign In");
		Assert.Equal("Unable to connect to the Internet", Message);
		Assert.Equal(0, PlayerPrefs.GetInt("check_save"));

		// A saved user (check_save 1 plus a username) skips the form even with no connection. The
		// prefs are set after Host.Reset so that they are in place when LoginScreen starts.
		foreach (var code in new[] { "ch2", "ch1" }) {
			Host.Reset();
			PlayerPrefs.SetInt("check_save", 1);
			PlayerPrefs.SetString("username", "ali");
			LoginScreen(code);
			Assert.Equal("Unable to connect to the Internet, proceeding with offline", Message);
			Assert.Equal("ali", Login.uname);
			Assert.False(FormShown);
			Assert.Equal(code == "ch2" ? "unit_screen" : null, Host.LastLoaded);
			Assert.Equal(code != "ch2", login.level_status_loading.activeSelf);
		}
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SignUpChecksEveryFieldAndAnswersATakenNameThenRegisters() {
		Online();
		LoginScreen();
		Press("Sign Up");
		Assert.False(FormShown);
		Press("Register");
		Assert.Equal("Please fill the empty fields", Message);
		// The error messages show the order of the checks: empty fields, then teacher id, then
		// school id, then the values themselves. "1" and "6" in fields 4 and 5 fail the first id
		// check, "0" in field 4 fails the second, and "Ali2" in field 0 fails the last.
		FillAll("Ali", "Khan", "ali", "secret", "1", "6", "key");
		Press("Register");
		Assert.Equal("Please enter valid teacher id", Message);
		Fill(5, "5"); Fill(4, "0");
		Press("Register");
		Assert.Equal("Please enter valid school id", Message);
		Fill(4, "3"); Fill(0, "Ali2");
		Press("Register");
		Assert.Equal("Please enter valid values", Message);
		Fill(0, "Ali");
		Press("Register");
		Assert.True(FormShown);
		Assert.Equal(1, PlayerPrefs.GetInt("test_offline"));

		Press("Sign Up");
		Fill(1, "Raza");
		Press("Register");
		Assert.Equal("Username already exists", Message);
		Assert.False(FormShown);
		var fields = Host.gui.Where(c => c.kind.EndsWith("Field")).Select(c => c.text).ToList();
		Assert.Equal(new[] { "Ali", "Raza", "", "", "3", "5", "key" }, fields);
		Fill(2, "sara"); Fill(3, "pw");
		Press("Register");
		Assert.Equal("", Message);
		Assert.True(FormShown);
		FillAll("sara", "pw");
		Press("Sign In");
		Assert.Equal("unit_screen", Host.LastLoaded);
		// sara was the second account registered in this test, and std_id "2" is what the sign-in
		// stores for her.
		Assert.Equal("2", PlayerPrefs.GetString("std_id"));
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("ch2")]
	[InlineData("ch1")]
	public void SignInChecksFieldsAndPasswordThenSavesTheStudent(string code) {
		Online();
		// These requests register two accounts directly, before the login screen exists, so that
		// only sign-in is exercised.
		new WWW("http://portal.example/signup.php?sname=ali&spass=secret");
		new WWW("http://portal.example/signup.php?sname=sara&spass=pw");
		LoginScreen(code);
		Press("Sign In");
		Assert.Equal("Please fill the empty fields", Message);
		FillAll("sara", "secret");
		Press("Sign In");
		Assert.Equal("Invalid username or password", Message);
		Assert.False(login.loading_text.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("check_save"));
		Fill(1, "pw");
		Press("Sign In");
		Assert.Equal("", Message);
		Assert.Equal("2", PlayerPrefs.GetString("std_id"));
		Assert.Equal("sara", PlayerPrefs.GetString("username"));
		// The password is saved as an empty string while the username, student id and both flags
		// are stored.
		Assert.Equal("", PlayerPrefs.GetString("password"));
		Assert.Equal(1, PlayerPrefs.GetInt("check_save"));
		Assert.Equal(1, PlayerPrefs.GetInt("login"));
		Assert.False(FormShown);
		Assert.Equal(code == "ch2" ? "unit_screen" : null, Host.LastLoaded);
		Assert.Equal(code != "ch2", login.level_status_loading.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Theory]
	[InlineData("ch2", 0)]
	[InlineData("ch1", 0)]
	[InlineData("ch1", 1)]
	public void ReturningUserSkipsTheForm(string code, int testOffline) {
		Online();
		PlayerPrefs.SetInt("check_save", 1);
		PlayerPrefs.SetInt("test_offline", testOffline);
		PlayerPrefs.SetString("username", "ali");
		LoginScreen(code);
		Assert.False(FormShown);
		Assert.Equal(0, PlayerPrefs.GetInt("offline_level"));
		Assert.True(Data_passing.net_bool);
		Assert.Equal(code == "ch2" ? "unit_screen" : null, Host.LastLoaded);
		// The upload path runs only for a chapter other than ch2 with test_offline 0. It shows
		// g_login and loading_text and leaves Login.uname empty. Every other case sets uname from
		// the saved username.
		bool uploading = code != "ch2" && testOffline == 0;
		Assert.Equal(uploading, login.g_login.activeSelf);
		Assert.Equal(uploading, login.loading_text.activeSelf);
		Assert.Equal(code != "ch2" && !uploading, login.level_status_loading.activeSelf);
		Assert.Equal(uploading ? "" : "ali", Login.uname);
	}

	Marks_upload Uploader() {
		var m = Obj("marks").AddComponent<Marks_upload>();
		// One flag per topic index, read after a later start re-sends what an earlier one kept.
		m.offline_done = new bool[5];
		Host.Frames(2);
		return m;
	}

	/// <summary>
	/// Setting the static activity_done flag is how a topic reports completion. The three frames
	/// give the upload time to finish.
	/// </summary>
	void Finish(int topic) {
		Marks_upload.activity_done[topic] = true;
		Host.Frames(3);
	}

	/// <summary>
	/// Numbers the values from q1 upward; Q("3", "1") gives { q1: "3", q2: "1" }.
	/// </summary>
	static Dictionary<string, string> Q(params string[] v) {
		var d = new Dictionary<string, string>();
		for (int i = 0; i < v.Length; i++) d["q" + (i + 1)] = v[i];
		return d;
	}

	void GivenMarks() {
		// std_id "7" becomes the key of every record the server stores for this student.
		PlayerPrefs.SetString("std_id", "7");
		Assessment_controller.score_assess = 3;
		Assessment_controller.topic_assess_marks = new[] { 1f, 0.5f, 0f, 1f, 0.5f };
	}

	[Fact]
	public void FinishedTopicsPostTheirMarksToTheirPages() {
		var server = Online();
		GivenMarks();
		Uploader();
		Finish(1);
		Finish(2);
		// Topic 1 sends score_assess first and then the first three topic marks (3, 1, 0.5, 0).
		// Topic 2 sends all five topic marks. T2 and T3 at 1 mark both as sent.
		Assert.Equal(Q("3", "1", "0.5", "0"), server.marks[("score2.php", "7")]);
		Assert.Equal(Q("1", "0.5", "0", "1", "0.5"), server.marks[("score_vertebrates.php", "7")]);
		Assert.Equal(1, PlayerPrefs.GetInt("T2"));
		Assert.Equal(1, PlayerPrefs.GetInt("T3"));
		Assert.Equal(0, PlayerPrefs.GetInt("offline_level"));
		Assert.Empty(Host.errors);
	}

	/// <summary>testOffline 1: the player signed up on this device; the level status goes only with 0.</summary>
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void OfflineMarksStayAndAreSentWithTheLevelStatusOnTheNextStart(int testOffline) {
		GivenMarks();
		PlayerPrefs.SetInt("check_save", 1);
		PlayerPrefs.SetInt("test_offline", testOffline);
		PlayerPrefs.SetString("username", "ali");
		PlayerPrefs.SetString("current_level_name", "T5");
		var first = Uploader();
		Finish(1);
		Finish(2);
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));
		Assert.Equal(0, PlayerPrefs.GetInt("T2"));
		// Kept marks use the topic key and the question number: T2_marks3 is q3 of the score2.php
		// set (0.5), and T3_marks5 is q5 of the vertebrates set (0.5).
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("T2_marks3"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("T3_marks5"));
		Assert.False(Data_passing.net_bool);

		// The first uploader is removed and the in-memory marks are zeroed, so the values sent
		// next can only come from the kept PlayerPrefs.
		Object.Destroy(first.gameObject);
		Assessment_controller.topic_assess_marks = new float[5];
		var server = Online();
		var next = Uploader();
		Host.Frames(20);
		Assert.Equal(0, PlayerPrefs.GetInt("offline_level"));
		// The level status is keyed by saved username and current_level_name.
		Assert.Equal(testOffline == 0 ? 1 : 0, server.levelStatus.Count);
		if (testOffline == 0) Assert.Equal("1", server.levelStatus[("ali", "T5")]);
		// only the two pages whose upload failed: none never played
		Assert.Equal(2, server.marks.Count);
		Assert.Equal(Q("3", "1", "0.5", "0"), server.marks[("score2.php", "7")]);
		Assert.Equal(Q("1", "0.5", "0", "1", "0.5"), server.marks[("score_vertebrates.php", "7")]);
		Assert.Equal(1, PlayerPrefs.GetInt("T2"));
		Assert.Equal(1, PlayerPrefs.GetInt("T3"));
		Assert.True(next.offline_done[1] && next.offline_done[2]);
		Assert.Empty(Host.errors);
	}
}
