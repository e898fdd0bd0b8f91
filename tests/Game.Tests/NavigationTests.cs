/*
 * Exercises the chapter's navigation components (unit map camera, topic menu, topic locks,
 * activity and assessment hosts, end buttons) by simulated pointer input and elapsed time, then
 * checks scenes loaded, objects shown and PlayerPrefs written. Tappable objects are placed in
 * world units, and a click at screen point (x + 512, y + 384) lands on world point (x, y), as the
 * Topic helper shows. Several components read static flags such as Play_pause.pause_bool and
 * Data_passing fields, so the constructor resets them and tests set them before clicking. Tweens
 * and timers only advance through Host.Seconds, which is why waits precede checks on faded tiles,
 * the guide and assessment results.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Unit map, topic menu and locks, activity and assessment hosts, end buttons.</summary>
public class NavigationTests : World {
	/// <summary>
	/// Static navigation state would otherwise survive from the previous test; topic_status gets
	/// nine fresh zero entries.
	/// </summary>
	public NavigationTests() {
		Data_passing.unit = 0; Data_passing.topic = 0; Data_passing.current_sub_topic = "";
		Data_passing.level_load_inf = false; Data_passing.topic_status = new int[9];
		Topic_controller.chapter_complete = false;
		Assessment_controller.all_assessment_complete = false;
	}

	/// <summary>The mouse rests at x, then a tap there (no move in the press or release frame).</summary>
	static void Tap(float x, float y) { Host.MouseMove(x, y); Host.Frame(); Host.Click(x, y); }
	/// <summary>A drag from x0 to x1 that stops before the release.</summary>
	static void Pan(float x0, float x1) { Host.MouseMove(x0, 700); Host.Frame(); Host.Drag(x0, 700, x1, 700); }
	/// <summary>
	/// Reads the world x of an object, used to follow the camera while panning.
	/// </summary>
	static float X(GameObject g) { return g.transform.position.x; }

	// ---- unit map ----
	GameObject Map(float x = 0) {
		// playOnAwake is off so that isPlaying afterwards proves a tap played the click sound.
		var cam = MainCamera(x);
		cam.AddComponent<Camra_move_mouse>();
		var click = cam.GetComponent<AudioSource>();
		click.playOnAwake = false; click.clip = Clip(1);
		return cam;
	}

	[Fact]
	public void TapOnAUnitStoresItAndAsksForItsScene() {
		var cam = Map();
		var app = Obj("app").AddComponent<Application_controller>();
		app.loading = Obj("loading"); app.loading.SetActive(false);
		app.chapter1_loader = Obj("ch1 loader"); app.chapter1_loader.SetActive(false);
		// Units sit at world x -400, -200, 0, 200 and 400, so a tap at screen x 112 + 200i hits
		// unit i.
		for (int i = 0; i < 5; i++) Tappable("unit" + i, -400 + 200 * i, 0, 100, "unit" + (i + 1));
		Data_passing.unit = 3; PlayerPrefs.SetInt("ch2_curent_topic", 4);
		string[] scenes = { "Topic_scene", "activity", "chapter3", "scene4", "Topic_scene" };
		for (int i = 0; i < 5; i++) {
			Tap(112 + 200 * i, 384);
			Assert.Equal(scenes[i], Host.LastLoaded);
			Assert.Equal(i, PlayerPrefs.GetInt("unit"));
			// Only unit 0 resets Data_passing.unit and shows the chapter 1 loader.
			if (i == 0) { Assert.Equal(0, Data_passing.unit); Assert.True(app.chapter1_loader.activeSelf); }
		}
		Assert.Equal(5, Host.requests.Count);
		// After the taps, topic is 8 and ch2_curent_topic is back to 0, though it was 4.
		Assert.Equal(8, Data_passing.topic);
		Assert.Equal(0, PlayerPrefs.GetInt("ch2_curent_topic"));
		Assert.True(app.loading.activeSelf);
		Assert.True(cam.GetComponent<AudioSource>().isPlaying);
		Assert.False(Camra_move_mouse.cam_move_bool);
		// Once a unit has been chosen, panning no longer moves the map.
		Pan(300, 500);
		Assert.Equal(0, X(cam));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void DragMovesTheMapTheWayThePointerGoesAndGlidesOnAfterRelease() {
		var cam = Map(1000);
		Obj("app").AddComponent<Application_controller>();
		Tappable("unit", 1000, 316, 200, "unit1");
		Host.Seconds(5);
		Pan(300, 400);
		float x = X(cam);
		// A pointer moving right by 100 moves the camera left by more than 10.
		Assert.True(x < 1000 - 10, "pan " + (x - 1000));
		Pan(400, 300);
		Assert.True(X(cam) > x + 10);
		// released while still moving: it glides on the same way and stops; no unit opens
		x = X(cam);
		// The pointer moves 20 pixels in the release frame itself, so the release carries motion,
		// and this is what starts a glide.
		Host.MouseMove(500, 700); Host.Frame(); Host.MouseDown(); Host.Frame();
		Host.MouseMove(520, 700); Host.MouseUp(); Host.Frame();
		Host.Seconds(1);
		float glide = X(cam) - x;
		Assert.True(glide < -5, "glide " + glide);
		Host.Seconds(2);
		// Two more seconds leave the camera where it was after one, to four decimals, so the glide
		// has stopped.
		Assert.Equal(x + glide, X(cam), 4);
		Assert.Empty(Host.requests);
	}

	[Fact]
	public void PanStopsAtTheBounds() {
		var cam = Map(-28);
		Pan(300, 400);
		// At -28, a drag that would take the camera further left leaves it unmoved, while the
		// opposite drag moves it.
		Assert.Equal(-28, X(cam));
		Pan(400, 300);
		Assert.True(X(cam) > -28);
		cam.transform.position = new Vector3(5827, 0, -10);
		Pan(400, 300);
		Assert.Equal(5827, X(cam));
		// released at the bound while still moving: the glide ends there, it does not wait to push on
		Host.MouseMove(400, 700); Host.Frame(); Host.MouseDown(); Host.Frame();
		Host.MouseMove(380, 700); Host.MouseUp(); Host.Frame();
		Host.Seconds(1);
		// The camera is put back inside the bounds after the glide ended at 5827. It staying at
		// 1000 shows the glide does not resume.
		cam.transform.position = new Vector3(1000, 0, -10);
		Host.Seconds(1);
		Assert.Equal(1000, X(cam));
	}

	// ---- topic menu and locks ----
	static GameObject Tile(string name, GameObject parent, float x, float y, string tag = null, float alpha = 1) {
		// Each tile gets its own sprite and a child "frame" sprite with the same alpha, because
		// the tests read both the alpha and whether the child is active.
		var t = Tappable(name, x, y, 100, tag, parent);
		t.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		Obj("frame", t).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
		return t;
	}

	static GameObject List(string name, GameObject parent, params string[] items) {
		var list = Obj(name, parent);
		// List items stand at world x -200, 0 and 200 on y -100. They start hidden and transparent
		// until their list opens.
		for (int i = 0; i < items.Length; i++) Tile(items[i], list, -200 + 200 * i, -100, null, 0).SetActive(false);
		return list;
	}

	Topic_controller menu;

	Topic_controller Menu() {
		MainCamera();
		// units and sub are registered as prefabs, and the checks look for their "(Clone)" copies
		// swapping in and out.
		var units = Host.Prefab(Obj("units"));
		Tappable("u1", -200, 0, 100, "u1", units);
		Tappable("t1", 200, 0, 100, null, units);
		var sub = Host.Prefab(Obj("sub"));
		var main = Obj("main topics", sub);
		Tile("Algae", main, -400, 200, "T_Algae"); Tile("Bacteria", main, -200, 200); Tile("fungi", main, 0, 200);
		Tile("plant", main, 200, 200); Tile("animal", main, 400, 200);
		// Back at world (-450, -300) is clicked at screen (62, 84). u1 is at (312, 384), plant at
		// (712, 584) and animal at (912, 584).
		Tappable("Back", -450, -300, 50, null, sub);
		List("plants", sub, "plants_classification", "Flowring").SetActive(false);
		List("animal", sub, "vertibrates", "invertibrates", "animal_class");
		var go = Obj("menu");
		Sound(go, 1);
		var tc = go.AddComponent<Topic_controller>();
		tc.topics = new[] { units }; tc.sub_topics = new[] { sub };
		tc.classification = new GameObject[3];
		tc.p = Obj("p").AddComponent<ParticleSystem>();
		tc.loading = Obj("loading"); tc.loading.SetActive(false);
		Host.Frame();
		return menu = tc;
	}

	void Topic(float x, float y, int topic, string sub, string scene = "activity") {
		Host.Click(x + 512, y + 384);
		Assert.Equal(topic, Data_passing.topic);
		Assert.Equal(sub, Data_passing.current_sub_topic);
		Assert.Equal(scene, Host.LastLoaded);
		menu.loading_bool = false; // the scene asked for would replace this menu with a fresh one
	}

	[Fact]
	public void UnitOneTopicsSetTheirTopicAndAskForTheirScene() {
		var tc = Menu();
		// While pause_bool is set, the click on u1 does nothing.
		Play_pause.pause_bool = true;
		Host.Click(312, 384);
		Assert.Null(GameObject.Find("sub(Clone)"));
		Play_pause.pause_bool = false;
		Host.Click(312, 384);
		Assert.NotNull(GameObject.Find("sub(Clone)"));
		Assert.Null(GameObject.Find("units(Clone)"));
		Assert.False(tc.p.gameObject.activeSelf);
		Assert.True(tc.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, tc.points);
		// Topic is set to 9 first, so the 0 checked next proves the Algae tile wrote it.
		Data_passing.topic = 9;
		Topic(-400, 200, 0, "algae");
		Assert.True(tc.loading.activeSelf);
		Topic(-200, 200, 1, "bact");
		Topic(0, 200, 1, "fungi", "scene1");
		// Each of the three first-unit topics writes its own play_again key.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("play_again1"), PlayerPrefs.GetInt("play_again"), PlayerPrefs.GetInt("play_again3") });
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PlantAndAnimalListsOpenWithTheirTweensAndTheirTopicsLoad() {
		var tc = Menu();
		Host.Click(312, 384);
		Host.Click(712, 584);
		// Opening the plant list sets points to 3. The animal list sets it to 2, and going back to
		// the topics sets it to 1.
		Assert.Equal(3, tc.points);
		Host.Seconds(1.6f);
		var algae = GameObject.Find("Algae");
		// After 1.6 seconds the main topic tiles are faded out, their colliders are off and their
		// frames are hidden. The plant tile has moved to y 593 and the list items are fully shown.
		Assert.Equal(0, algae.GetComponent<SpriteRenderer>().color.a);
		Assert.False(algae.GetComponent<Collider2D>().enabled);
		Assert.False(algae.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(593, GameObject.Find("plant").transform.localPosition.y);
		var item = GameObject.Find("Flowring");
		Assert.Equal(1, item.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(1, item.transform.GetChild(0).GetComponent<SpriteRenderer>().color.a);
		Topic(-200, -100, 3, "plants");
		Topic(0, -100, 7, "fl");
		Host.Click(62, 84);
		Assert.Equal(1, tc.points);
		Host.Click(912, 584);
		Assert.Equal(2, tc.points);
		Host.Seconds(1.6f);
		// A stale marks array and index are planted so the vertebrates topic can be seen to
		// rebuild the array (length 5) and reset the index to 0.
		Assessment_controller.topic_assess_marks = null; Assessment_controller.index = 3;
		Topic(-200, -100, 2, "vertibrates");
		Assert.Equal(5, Assessment_controller.topic_assess_marks.Length);
		Assert.Equal(0, Assessment_controller.index);
		Assert.Equal(1, PlayerPrefs.GetInt("play_again2"));
		Topic(0, -100, 6, "inv");
		Topic(200, -100, 5, "ac");
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void BackAndEscapeGoUpOneLevel() {
		var tc = Menu();
		Host.Click(312, 384);
		Host.Click(712, 584);
		Host.Seconds(1.1f);
		Host.Click(62, 84);
		Assert.Equal(1, tc.points);
		Assert.True(GameObject.Find("Algae").GetComponent<Collider2D>().enabled);
		// Back from the topics returns to the unit list (points 0) and sets level_load_inf.
		Host.Click(62, 84);
		Assert.Equal(0, tc.points);
		Assert.NotNull(GameObject.Find("units(Clone)"));
		Assert.True(Data_passing.level_load_inf);
		// t1 at world (200, 0) is the unit list's second tile; it sets topic 4 and sub topic "t1".
		Topic(200, 0, 4, "t1");
		// Escape from unit 1's topics: the unit list, and its tile opens unit 1 again
		Host.Click(312, 384);
		Data_passing.level_load_inf = false;
		Host.Key(KeyCode.Escape); Host.Frames(2);
		Assert.Equal(0, tc.points);
		Assert.NotNull(GameObject.Find("units(Clone)"));
		Assert.True(Data_passing.level_load_inf);
		Host.Click(312, 384);
		Assert.NotNull(GameObject.Find("sub(Clone)"));
		// Escape from a list: unit 1's topics with the list closed, and Back then leads to the units
		Host.Click(912, 584);
		Host.Seconds(1.1f);
		Host.Key(KeyCode.Escape); Host.Frames(2);
		Assert.Equal(1, tc.points);
		Assert.Null(GameObject.Find("vertibrates"));
		Assert.True(GameObject.Find("Algae").GetComponent<Collider2D>().enabled);
		Host.Click(62, 84);
		Assert.NotNull(GameObject.Find("units(Clone)"));
		Assert.Empty(Host.errors);
	}

	topic_lock Locks(params int[] done) {
		// A done index d ticks button d - 1: Locks(3, 6) ticks b[2] and b[5].
		foreach (int d in done) Data_passing.topic_status[d] = 1;
		var l = Obj("locks").AddComponent<topic_lock>();
		l.master = Obj("guide"); l.master.SetActive(false);
		l.chapter1 = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			var b = l.chapter1[i] = Tile("b" + i, null, -450 + 100 * i, 0);
			b.transform.GetChild(0).gameObject.SetActive(false);
			// b8 and b9 start disabled and grey, so unlocking them shows as an enabled collider
			// and a white colour.
			if (i >= 8) { b.GetComponent<Collider2D>().enabled = false; b.GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f); }
		}
		return l;
	}

	static bool Open(GameObject b) { return b.GetComponent<Collider2D>().enabled; }
	static bool Ticked(GameObject b) { return b.transform.GetChild(0).gameObject.activeSelf; }

	[Fact]
	public void GuideShowsFor46sWhileTopicOneIsOpenThenDoneTopicsAreTickedAndNextButtonsUnlock() {
		var b = Locks(3, 6).chapter1;
		b[3].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		// The guide stays for 46 seconds: it is still there at 45.9 and gone by 46.1, and b[8]
		// stays closed while it shows.
		Host.Seconds(45.9f);
		Assert.NotNull(GameObject.Find("guide"));
		Assert.False(Open(b[8]));
		Host.Seconds(0.2f);
		Assert.Null(GameObject.Find("guide"));
		Assert.False(Open(b[2])); Assert.True(Ticked(b[2]));
		Assert.False(Open(b[5])); Assert.True(Ticked(b[5]));
		Assert.True(Open(b[0])); Assert.False(Ticked(b[0]));
		// An unlocked button keeps its own alpha; b[3] was set to 0 and stays 0.
		Assert.True(Open(b[3])); Assert.Equal(0, b[3].GetComponent<SpriteRenderer>().color.a);
		Assert.True(Open(b[8])); Assert.False(Ticked(b[8])); Assert.Equal(Color.white, b[8].GetComponent<SpriteRenderer>().color);
		Assert.True(Open(b[9])); Assert.False(Ticked(b[9]));
		Assert.False(Topic_controller.chapter_complete);
	}

	[Fact]
	public void AllTopicsDoneTicksEveryButtonAndCompletesTheChapter() {
		var b = Locks(1, 2, 3, 4, 5, 6, 7, 8).chapter1;
		Host.Frame();
		// With every topic from 1 to 8 done, the guide never appears, and after 0.2 seconds all
		// ten buttons are closed and ticked.
		Assert.Null(GameObject.Find("guide"));
		Host.Seconds(0.2f);
		foreach (var button in b) { Assert.False(Open(button)); Assert.True(Ticked(button)); }
		Assert.True(Topic_controller.chapter_complete);
	}

	// ---- activity and assessment hosts ----
	[Fact]
	public void ActivityIsMadeForTheTopicAndPlayAgainRemakesIt() {
		MainCamera();
		Data_passing.topic = 2;
		// Act_handler makes a copy of activity[topic]; topic 2 gives "a2(Clone)".
		var acts = new[] { Host.Prefab(Obj("a0")), Host.Prefab(Obj("a1")), Host.Prefab(Obj("a2")) };
		Tappable("play_again", 300, -300, 50, null, acts[2]);
		Obj("host").AddComponent<Act_handler>().activity = acts;
		Host.Frame();
		var first = GameObject.Find("a2(Clone)");
		Assert.NotNull(first);
		Play_pause.pause_bool = true;
		// play_again at world (300, -300) is clicked at screen (812, 84). The paused click leaves
		// the first copy in place; the unpaused one destroys it and makes a new copy.
		Host.Click(812, 84);
		Assert.False(first == null);
		Play_pause.pause_bool = false;
		Host.Click(812, 84);
		Assert.True(first == null);
		Assert.NotNull(GameObject.Find("a2(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("play_again2"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void InvertebrateActivityUsesItsOwnCameraAndStoresNoReplayKey() {
		var main = MainCamera();
		Data_passing.topic = 6; Data_passing.current_sub_topic = "inv";
		var act = Host.Prefab(Obj("inv"));
		// The activity carries its own MainCamera-tagged camera, and the scene's main camera is
		// expected to be switched off.
		Obj("cam", act).AddComponent<Camera>().gameObject.tag = "MainCamera";
		Tappable("play_again", 300, -300, 50, null, act);
		var acts = new GameObject[7]; acts[6] = act;
		Obj("host").AddComponent<Act_handler>().activity = acts;
		Host.Frame();
		Assert.False(main.activeSelf);
		var first = GameObject.Find("inv(Clone)");
		Host.Click(812, 84);
		Assert.True(first == null);
		Assert.NotNull(GameObject.Find("inv(Clone)"));
		foreach (var key in new[] { "play_again", "play_again1", "play_again2", "play_again3" }) Assert.Equal(0, PlayerPrefs.GetInt(key));
		Assert.Empty(Host.errors);
	}

	/// <summary>The algae assessment's last task (three questions, scqs_proc2) in assess[0]; the earlier
	/// tasks' marks 1, 0.5, 1; the second question answered wrong or not.</summary>
	void AlgaeAssessment(bool wrongSecond) {
		MainCamera();
		PlayerPrefs.SetString("std_id", "7");
		var a = Host.Prefab(Obj("algae assess"));
		var q = a.AddComponent<scqs_proc2>();
		// Four question objects with only the first active. Each has a correct tile at world x 0
		// (screen 512) and an incorrect one at x 200 (screen 712).
		q.mcqs = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			var m = q.mcqs[i] = Obj("mcq" + i, a);
			m.SetActive(i == 0);
			Tappable("right", 0, 0, 50, "correct", m);
			Tappable("wrong", 200, 0, 50, "incorrect", m);
		}
		q.talk_bubels = new GameObject[15];
		for (int i = 0; i < 15; i++) q.talk_bubels[i] = Obj("bubble" + i, a);
		q.stars = Obj("stars", a).AddComponent<ParticleSystem>();
		q.corect_ans1 = Obj("ans1", a); q.corect_ans2 = Obj("ans2", a); q.corect_ans3 = Obj("ans3", a);
		foreach (var ans in new[] { q.corect_ans1, q.corect_ans2, q.corect_ans3 }) ans.AddComponent<TextMesh>();
		q.next_assess = Obj("finish"); q.next_assess.SetActive(false);
		q.current_assess = a;
		Obj("assess host").AddComponent<Assessment_controller>().assess = new[] { a };
		Host.Frames(2);
		Assert.NotNull(GameObject.Find("algae assess(Clone)"));
		Assessment_controller.Algae_assess_marks[0] = 1;
		Assessment_controller.Algae_assess_marks[1] = 0.5f;
		Assessment_controller.Algae_assess_marks[2] = 1;
		Host.Click(512, 384); Host.Seconds(15.5f);
		// A wrong second answer gets a 22.5-second wait instead of 15.5 before the next click.
		Host.Click(wrongSecond ? 712 : 512, 384); Host.Seconds(wrongSecond ? 22.5f : 15.5f);
		Host.Click(512, 384); Host.Seconds(10.5f);
		Host.Seconds(3.2f);
		Assert.NotNull(GameObject.Find("finish"));
	}

	[Fact]
	public void AlgaeAssessmentMarksReachTheServerOnceWhenItCompletes() {
		var server = Online();
		AlgaeAssessment(true);
		var sent = server.marks[("score.php", "7")];
		// The form sent has no q3, and the wrong second answer appears as q6 "0". TT3 becomes 1
		// once the marks are sent.
		var expect = new Dictionary<string, string> { ["q1"] = "1", ["q2"] = "0.5", ["q4"] = "1", ["q5"] = "1", ["q6"] = "0", ["q7"] = "1" };
		Assert.Equal(expect, sent);
		Assert.Equal(1, PlayerPrefs.GetInt("TT3"));
		Assert.Equal(0, PlayerPrefs.GetInt("offline_level"));
		server.marks.Clear();
		// Two more seconds send nothing more, so completion posts the marks only once.
		Host.Seconds(2);
		Assert.Empty(server.marks);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AlgaeAssessmentMarksAreKeptWhenOffline() {
		PlayerPrefs.SetInt("TT3", 1);
		AlgaeAssessment(false);
		// With no connection, a TT3 left at 1 is reset to 0, offline_level is raised, and the
		// marks are kept as q1 to q6 in PlayerPrefs.
		Assert.Equal(0, PlayerPrefs.GetInt("TT3"));
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));
		float[] kept = new float[6];
		for (int i = 0; i < 6; i++) kept[i] = PlayerPrefs.GetFloat("q" + (i + 1));
		Assert.Equal(new[] { 1, 0.5f, 1, 1, 1, 1 }, kept);
		Assert.Empty(Host.errors);
	}

	// ---- end buttons ----
	[Fact]
	public void EndButtonsOpenTheStorePageTheAssessmentTheContentOrReplay() {
		MainCamera();
		// levelIndex 5 is what the replay button reloads, seen as the scene name "5".
		Host.levelIndex = 5;
		PlayerPrefs.SetInt("login", 1);
		GameObject content = Obj("content"), finish = Obj("finish"), assess = Obj("assess"), cu = Obj("cu");
		content.SetActive(false); assess.SetActive(false);
		back_topic Button(string goTo, float x, string tag = null) {
			var b = Tappable("b" + x, x, 0, 50, tag).AddComponent<back_topic>();
			b.go_to = goTo; b.content = content; b.finish = finish; b.assess = assess; b.cu = cu;
			return b;
		}
		// The buttons sit at world x -400 to 400, so they are clicked at screen x 112 to 912.
		Button("OpenURL_algae", -400); Button("OpenURL_back", -200); Button("assess", 0);
		var more = Button("", 200, "content"); var replay = Button("", 400);
		Host.Frame();
		// The first frame clears the saved "login" flag.
		Assert.Equal(0, PlayerPrefs.GetInt("login"));
		Play_pause.pause_bool = true;
		Host.Click(912, 384);
		Assert.Empty(Host.requests);
		Play_pause.pause_bool = false;
		Host.Click(112, 384); Host.Click(312, 384);
		Assert.Equal(new[] { "OpenURL https://play.google.com/store/apps/details?id=com.example.algae",
			"OpenURL https://play.google.com/store/apps/details?id=com.example.bact" }, Host.requests);
		Host.Click(512, 384);
		Assert.False(cu.activeSelf); Assert.True(assess.activeSelf);
		Host.Click(712, 384);
		// The content-tagged button with an empty go_to hides finish, shows content and sets
		// back_done, without opening a page.
		Assert.False(finish.activeSelf); Assert.True(content.activeSelf); Assert.True(more.back_done);
		Assert.Equal(2, Host.requests.Count);
		Host.Click(912, 384);
		Assert.Equal("5", Host.LastLoaded);
		Assert.True(replay.back_done);
	}

	[Fact]
	public void BackToUnitsAndTheClickSound() {
		MainCamera();
		// The home button at world x -200 is clicked at screen 312 and loads unit_screen.
		Tappable("home", -200, 0).AddComponent<backch4>();
		var sound = Sound(Obj("click"), 0.5f);
		// The button at world x 200 (screen 712) plays the sound attached to the object given as
		// click.
		Tappable("button", 200, 0).AddComponent<clicked>().click = sound.gameObject;
		Host.Frame();
		Host.Click(312, 384);
		Assert.Equal("unit_screen", Host.LastLoaded);
		Host.Click(712, 384);
		Assert.True(sound.isPlaying);
	}
}
