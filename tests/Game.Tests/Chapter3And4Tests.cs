/*
 * Drives chapter 3 start-up, topic progress and several chapter 3 screens, then the chapter 4
 * pollution screen, through simulated frames, seconds and taps, and checks the resulting objects
 * and saved values. Chapter3 builds a Chapter2_main runner set to chapter "3" and a chap3status
 * that decides where it opens. The runner's scene index is saved in PlayerPrefs under
 * "ch3_curent_topic", "offline_level" marks a status not yet sent, and the test server keeps
 * chapter status in server.progress under (user, "T2"). Leave must run before a test calls
 * Chapter3 again, because the new objects reuse the same names.
 */
using UnityEngine;
using Xunit;

/// <summary>Chapter 3 progress and scenes, pollution.</summary>
public class Chapter3And4Tests : World {
	/// <summary>
	/// Static flags outlive each test instance, so every one the chapter scripts read is reset
	/// here. Otherwise a scene advance or a check flag raised by an earlier test would carry into
	/// the next one.
	/// </summary>
	public Chapter3And4Tests() {
		chap3status.topic1 = chap3status.topic2 = chap3status.topic3 = false;
		chap3status.ch3_current_topic = 0;
		Animation_events_chap2.other_bool = Animation_events_chap2.click_bool = Animation_events_chap2.inst_bool = false;
		Chapter2_main.instruction_bool = false;
		chapter4_main.count_lastScene = chapter4_main.endChapter_count = 0;
		chapter4_main.collider_on = chapter4_main.collider = chapter4_main.collider_wood = chapter4_main.check = false;
	}

	/// <summary>
	/// Kept as a field so a test can still check the loading object after Chapter3 has returned the
	/// runner.
	/// </summary>
	GameObject loading;

	/// <summary>The chapter 3 screen: loading text, the chapter runner (hidden until the status is
	/// known) with 26 scene prefabs, and chap3status.</summary>
	Chapter2_main Chapter3() {
		// Chapter3 runs more than once in a single test, and Leave does not destroy the camera, so
		// a later call reuses the camera that is already there.
		if (Camera.main == null) MainCamera();
		loading = Obj("loading");
		loading.AddComponent<TextMesh>();
		var chapter = Obj("chapter");
		// The object is turned off before the runner is added, so Unity does not run the runner's
		// Awake or Start yet. OnlineStartFollowsTheServersStatus checks that the object is active
		// again once the status is known.
		chapter.SetActive(false);
		var runner = chapter.AddComponent<Chapter2_main>();
		runner.chapter = "3";
		runner.scenes = new GameObject[26];
		// An instantiated scene appears as "sN(Clone)", which is what the offline test looks up.
		// Index 25 is the last prefab and is where server status 4 opens the chapter.
		for (int i = 0; i < 26; i++) runner.scenes[i] = Host.Prefab(Obj("s" + i));
		runner.instruction_text = Obj("instruction");
		Obj("text", runner.instruction_text).AddComponent<TextMesh>();
		runner.objects = new[] { Obj("object") };
		// The status object gets both the loading text and the chapter object, so it can switch
		// from one to the other.
		var status = Obj("status").AddComponent<chap3status>();
		status.loading = loading;
		status.chapter2 = chapter;
		return runner;
	}

	/// <summary>
	/// Sets the static flag the runner reads, then gives it two frames to move to the next scene.
	/// </summary>
	static void NextScene() {
		Animation_events_chap2.other_bool = true;
		Host.Frames(2);
	}

	/// <summary>
	/// Object.Destroy takes effect at the end of a frame. The final frame clears the old "status",
	/// "loading" and clone objects, so the GameObject.Find calls in the next Chapter3 cannot return
	/// them.
	/// </summary>
	static void Leave(Chapter2_main runner) {
		Object.Destroy(runner.current_scene_obj);
		Object.Destroy(runner.gameObject);
		Object.Destroy(GameObject.Find("status"));
		Object.Destroy(GameObject.Find("loading"));
		Host.Frame();
	}

	[Fact]
	public void OfflineFinishedTopicIsKeptAndSentOnTheNextStartOnline() {
		PlayerPrefs.SetString("username", "ann");
		// The key is spelled "curent" here because it has to match exactly the key the chapter
		// code reads.
		PlayerPrefs.SetInt("ch3_curent_topic", 9);
		var runner = Chapter3();
		Host.Frames(5);
		Assert.Equal(9, runner.current_scene);
		Assert.NotNull(GameObject.Find("s9(Clone)"));
		Assert.False(loading.activeSelf);
		NextScene();
		Assert.NotNull(GameObject.Find("s10(Clone)"));
		// Moving from scene 9 to scene 10 saves 10 and sets offline_level to 1, because no server
		// is running to take the status.
		Assert.Equal(10, PlayerPrefs.GetInt("ch3_curent_topic"));
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));

		Leave(runner);
		var server = Online();
		runner = Chapter3();
		Host.Frames(5);
		// On the next start with a server, the pending status 1 is sent for topic "T2", the
		// pending flag is cleared, and no error is logged.
		Assert.Equal(1, server.progress[("ann", "T2")]);
		Assert.Equal(0, PlayerPrefs.GetInt("offline_level"));
		Assert.Equal(3, runner.current_scene);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OnlineStartFollowsTheServersStatus() {
		var server = Online();
		PlayerPrefs.SetString("username", "ann");
		var runner = Chapter3();
		Host.Frames(5);
		// With no stored server status for the user, the chapter opens at scene 3.
		Assert.Equal(3, runner.current_scene);
		Leave(runner);

		server.progress[("ann", "T2")] = 4;
		runner = Chapter3();
		Host.Frames(5);
		// Server status 4 opens the chapter at scene 25, the last of the 26 prefabs. The loading
		// text is hidden and the runner is shown.
		Assert.Equal(25, runner.current_scene);
		Assert.False(loading.activeSelf);
		Assert.True(runner.gameObject.activeSelf);
		Leave(runner);

		// other pages' marks pending: no status send failed here, so none is re-sent
		PlayerPrefs.SetInt("offline_level", 1);
		runner = Chapter3();
		Host.Frames(5);
		// The status stays 4, so the pending flag alone does not send an older status.
		Assert.Equal(4, server.progress[("ann", "T2")]);
		Leave(runner);

		// offline, the chapter opens where the server last put it
		server.Stop();
		runner = Chapter3();
		Host.Frames(5);
		Assert.Equal(25, runner.current_scene);
	}

	[Fact]
	public void EachFinishedTopicSendsItsOwnStatus() {
		var server = Online();
		PlayerPrefs.SetString("username", "ann");
		server.progress[("ann", "T2")] = 1;
		var runner = Chapter3();
		Host.Frames(5);
		// Status 1 opens at scene 11. From there, six advances reach scene 17 and send status 2,
		// and eight more reach scene 25 and send status 3.
		Assert.Equal(11, runner.current_scene);
		for (int i = 11; i < 17; i++) NextScene();
		Assert.Equal(2, server.progress[("ann", "T2")]);
		Assert.Equal(17, PlayerPrefs.GetInt("ch3_curent_topic"));
		for (int i = 17; i < 25; i++) NextScene();
		Assert.Equal(3, server.progress[("ann", "T2")]);
		// After the last topic, the saved scene goes back to 3 and "ch3_current_level_upload"
		// becomes 1.
		Assert.Equal(3, PlayerPrefs.GetInt("ch3_curent_topic"));
		Assert.Equal(1, PlayerPrefs.GetInt("ch3_current_level_upload"));
	}

	[Fact]
	public void NarrationScenesHandOverOnTheirTimers() {
		var first = Obj("scene1");
		var s1 = first.AddComponent<scene1_chap3>();
		var second = Obj("scene2");
		second.SetActive(false);
		s1.next_scene = second;
		var s2 = second.AddComponent<scene2_chap3>();
		for (int i = 2; i <= 3; i++) {
			var d = Obj("Dialogue" + i, second);
			Sound(Obj("voice", d), i);
			d.SetActive(false);
		}
		s2.next_scene = Obj("scene3");
		s2.next_scene.SetActive(false);
		// Scene 1 is still showing at 89.9 s and gone by 90.1 s. Scene 2 then shows Dialogue2 at
		// once and Dialogue3 3.1 s later.
		Host.Seconds(89.9f);
		Assert.True(first.activeSelf);
		Host.Seconds(0.2f);
		Assert.False(first.activeSelf);
		Assert.True(second.transform.Find("Dialogue2").gameObject.activeSelf);
		Host.Seconds(3.1f);
		Assert.True(second.transform.Find("Dialogue3").gameObject.activeSelf);
		Host.Seconds(4.1f);
		// A further 4.1 s later, scene 2 turns itself off and turns on its next_scene.
		Assert.False(second.activeSelf);
		Assert.True(s2.next_scene.activeSelf);
	}

	[Fact]
	public void MaizeTapOpensTheSeed() {
		MainCamera();
		var scene = Obj("scene8");
		var anim = scene.AddComponent<Animator>();
		var s8 = scene.AddComponent<scene8_chap3>();
		s8.scenes = Objs("closed", "open");
		s8.scenes[1].SetActive(false);
		// The one tap hides the tap screen, stops the scene's Animator and swaps the closed seed
		// for the open one.
		var maize = Tappable("maize tap screen", 0, 0);
		Host.Frame();
		Host.Click(maize);
		Assert.False(maize.activeSelf);
		Assert.False(anim.enabled);
		Assert.False(s8.scenes[0].activeSelf);
		Assert.True(s8.scenes[1].activeSelf);
	}

	[Fact]
	public void SeedPartLabelsOpenAfter180SecondsAndAllSixMoveTheChapterOn() {
		MainCamera();
		var scene = Obj("scene9");
		Sound(scene, 4);
		var s9 = scene.AddComponent<scene9_chap3>();
		s9.labels = Obj("labels");
		s9.labels.AddComponent<Animator>();
		string[] names = { "Radicle", "Endosperm", "Cotyledon", "Seed Coat", "Plumule", "Micropyle" };
		for (int i = 0; i < 6; i++) {
			// The six labels sit at world x -300 to 200 in steps of 100. On the default screen,
			// where world x maps to screen x + 512, they are screen x 212 to 712.
			var label = Tappable(names[i], -300 + 100 * i, 0, 50, null, s9.labels);
			label.AddComponent<SpriteRenderer>();
			// Each label starts hidden with its collider off, so only the scene can make it
			// tappable.
			label.GetComponent<Collider2D>().enabled = false;
			label.SetActive(false);
		}
		s9.label_explanation = Obj("explanation");
		Obj("text", s9.label_explanation).AddComponent<TextMesh>();
		s9.label_explanation.SetActive(false);
		s9.next_button = Tappable("Next", 0, -200);
		s9.next_button.SetActive(false);
		Host.Seconds(100);
		// A tap at 100 s, before the labels open, shows no explanation. At 180 s the first label
		// is up and the scene's sound is playing.
		Host.Click(212, 384);
		Assert.False(s9.label_explanation.activeSelf);
		Host.Seconds(80);
		Assert.True(s9.labels.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(scene.GetComponent<AudioSource>().isPlaying);
		var text = s9.label_explanation.transform.GetChild(0).GetComponent<TextMesh>();
		// Labels 0 to 4 are each tapped and followed by a tap on label 0 again, so the text ends
		// on Radicle. Label 3, Seed Coat, has been seen and is greyed to 0.3.
		for (int i = 0; i < 5; i++) { Host.Click(212 + 100 * i, 384); Host.Click(212, 384); }
		Assert.StartsWith("Radicle", text.text);
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f), s9.labels.transform.GetChild(3).GetComponent<SpriteRenderer>().color);
		Assert.False(s9.next_button.activeSelf);
		// Micropyle, at screen x 712, is the sixth label. Next appears one frame after all six
		// have been seen, and tapping Next raises the flag the chapter runner waits for.
		Host.Click(712, 384);
		Assert.StartsWith("Micropyle", text.text);
		Host.Frame();
		Assert.True(s9.next_button.activeSelf);
		Host.Click(s9.next_button);
		Assert.True(Animation_events_chap2.other_bool);
	}

	[Fact]
	public void FlyTapsOpenAfter25SecondsThenThePanelsSwap() {
		MainCamera();
		var s = Obj("screen4").AddComponent<screen4_inv>();
		var fly = Tappable("fly", 100, 0);
		s.current = Obj("current"); s.texdt = Obj("texdt"); s.cu = Obj("cu");
		s.next = Obj("next"); s.next2 = Obj("next2"); s.ne = Obj("ne");
		s.next.SetActive(false); s.next2.SetActive(false); s.ne.SetActive(false);
		Host.Seconds(24);
		// At 24 s the fly tap does nothing. At 25.1 s it opens next, hides texdt and turns off the
		// fly's collider.
		Host.Click(fly);
		Assert.False(s.next.activeSelf);
		Host.Seconds(1.1f);
		Host.Click(fly);
		Assert.True(s.next.activeSelf);
		Assert.False(s.texdt.activeSelf);
		Assert.False(fly.GetComponent<Collider2D>().enabled);
		Host.Seconds(15);
		// Fifteen seconds later current gives way to next2. Fifty seconds after that cu gives way
		// to ne.
		Assert.False(s.current.activeSelf);
		Assert.True(s.next2.activeSelf);
		Host.Seconds(50);
		Assert.False(s.cu.activeSelf);
		Assert.True(s.ne.activeSelf);
	}

	/// <summary>A tappable pollution object with its tag, a sprite, and (where named) an Animator.</summary>
	static GameObject Item(string tag, float x, float y, bool animated = true) {
		var g = Tappable(tag, x, y, 40, tag);
		g.AddComponent<SpriteRenderer>();
		// The Animator starts off, so an enabled Animator shows that the tap started the
		// animation.
		if (animated) g.AddComponent<Animator>().enabled = false;
		return g;
	}

	/// <summary>
	/// Sends "animation" with event number n to the script_chapter4 object, as an animation event
	/// would, and then runs a frame so its effects show.
	/// </summary>
	static void Event(GameObject clipOwner, int n) {
		clipOwner.SendMessage("animation", n);
		Host.Frame();
	}

	[Fact]
	public void PollutionTopicsTheirTapsAnimationEventsAndTheSummary() {
		MainCamera();
		var c = Obj("chapter4").AddComponent<chapter4_main>();
		// The air, water and land choices are built without an Animator, because only the
		// pollution sources are checked for an animation.
		var air = Item("air", -300, 300, false); var water = Item("water", -200, 300, false); var land = Item("land", -100, 300, false);
		c.boat = Item("boat", -300, 200); c.sewage_pipe = Item("sewage", -200, 200); c.industrial_pipe = Item("industrial", -100, 200);
		c.car = Item("car", -300, 100); c.chimnney = Item("chimnney", -200, 100); c.wood = Item("wood", -100, 100);
		c.fish = Item("fish", -300, 0); c.earth = Item("earth", -200, 0); c.earth1 = Item("earth1", -100, 0);
		c.ice_melting = Obj("ice"); c.ice_melting.AddComponent<Animator>().enabled = false;
		var bio = Item("bio", 100, 0, false); var nonbio = Item("nonbio", 200, 0, false);
		// Every pollution source starts untappable, so a successful tap on one shows that its
		// topic turned it on.
		foreach (var g in new[] { c.boat, c.sewage_pipe, c.industrial_pipe, c.car, c.chimnney, c.wood }) g.GetComponent<Collider2D>().enabled = false;
		c.scene_4 = Obj("scene_4"); c.scene_5 = Obj("scene_5"); c.scene_9 = Obj("scene_9"); c.scene_18 = Obj("scene_18");
		c.scene_5point1 = Obj("scene_5point1"); c.Summary = Obj("Summary"); c.bio_scene = Obj("bio_scene"); c.nonbio_scene = Obj("nonbio_scene");
		c.dialogue5 = Obj("dialogue5"); c.dialogue11 = Obj("dialogue11"); c.dialogue12 = Obj("dialogue12");
		c.text = Obj("text"); c.text_car = Obj("text_car"); c.text_chim = Obj("text_chim"); c.text_wood = Obj("text_wood");
		c.Scene21 = Obj("Scene21"); Sound(c.Scene21, 3); c.Scene22 = Obj("Scene22"); c.Scene25 = Obj("Scene25");
		c.optionScreen_dialogue = Obj("options");
		var options = Sound(c.optionScreen_dialogue, 5);
		foreach (var g in new[] { c.scene_5, c.scene_9, c.scene_18, c.scene_5point1, c.Summary, c.bio_scene, c.nonbio_scene, c.dialogue11, c.dialogue12, c.text, c.text_car, c.text_chim })
			g.SetActive(false);
		var clips = Obj("clips").AddComponent<script_chapter4>();
		// script_chapter4 starts with current_scene set to scene_5point1 and next_scene set to
		// scene_4. Event 6 uses these to bring back scene_4.
		clips.current_scene = c.scene_5point1; clips.next_scene = c.scene_4;
		Host.Frame();
		options.Play();

		Host.Click(water);
		Assert.True(c.scene_4.activeSelf);
		Host.Seconds(5);
		// The water tap that is checked comes 5 s later. It opens scene_5 and turns off the water
		// collider.
		Host.Click(water);
		Assert.True(c.scene_5.activeSelf);
		Assert.False(water.GetComponent<Collider2D>().enabled);
		Event(clips.gameObject, 5);
		Assert.False(c.dialogue5.activeSelf);
		Assert.True(c.text.activeSelf);
		// Tapping the boat and the sewage pipe does not yet show scene_5point1. The third source,
		// the industrial pipe, shows it and starts the pipe's animation.
		Host.Click(c.boat); Host.Click(c.sewage_pipe);
		Assert.False(c.scene_5point1.activeSelf);
		Host.Click(c.industrial_pipe);
		Assert.True(c.industrial_pipe.GetComponent<Animator>().enabled);
		Assert.True(c.scene_5point1.activeSelf);
		Assert.False(c.text.activeSelf);
		Event(clips.gameObject, 6);
		Assert.True(c.scene_4.activeSelf);

		Host.Click(air);
		Assert.True(c.scene_9.activeSelf);
		Assert.True(c.text_car.activeSelf);
		Event(clips.gameObject, 10);
		Host.Click(c.car); Host.Click(c.chimnney);
		Assert.True(c.chimnney.GetComponent<Animator>().enabled);
		Assert.True(c.dialogue11.activeSelf);
		Event(clips.gameObject, 11);
		Host.Click(c.wood);
		Assert.False(c.dialogue11.activeSelf);
		Assert.True(c.dialogue12.activeSelf);
		// current_scene is switched to scene_9, so event 12 closes the air topic's scene along
		// with dialogue12.
		clips.current_scene = c.scene_9;
		Event(clips.gameObject, 12);
		Assert.False(c.dialogue12.activeSelf);
		Assert.False(c.scene_9.activeSelf);

		Host.Click(land);
		Assert.True(c.scene_18.activeSelf);
		// Tapping the fish and then earth1 sets the static check flag and starts the melting-ice
		// animation.
		Host.Click(c.fish); Host.Click(c.earth1);
		Assert.True(chapter4_main.check);
		Assert.True(c.ice_melting.GetComponent<Animator>().enabled);

		Host.Click(bio);
		Assert.True(c.bio_scene.activeSelf);
		Event(clips.gameObject, 21); Event(clips.gameObject, 21);
		// scene_4 is hidden by hand, so the nonbio tap is seen to bring it back.
		c.scene_4.SetActive(false);
		Host.Click(nonbio);
		Assert.True(c.nonbio_scene.activeSelf);
		Assert.True(c.scene_4.activeSelf);
		// The summary appears after four events numbered 23, and scene_4 is hidden again.
		for (int i = 0; i < 4; i++) Event(clips.gameObject, 23);
		Assert.True(c.Summary.activeSelf);
		Assert.False(c.scene_4.activeSelf);
		Assert.Empty(Host.errors);
	}
}
