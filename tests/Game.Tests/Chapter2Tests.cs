/*
 * Tests for the chapter two scripts. Each test builds a small scene out of helper-made objects,
 * moves time forward with Host frames or seconds, taps or drags at screen coordinates, and then
 * checks active states, sprites, colours, PlayerPrefs and static flags. With the camera at the
 * origin, a world point (x, y) is tapped at screen (512 + x, 384 + y), so a Tappable at (0, -300)
 * is hit at (512, 84). Runner, Fight, Maze, Seeds and Tiles build the shared fixtures. Several
 * scripts coordinate through static fields, so the constructor resets those fields before every
 * test.
 */
using UnityEngine;
using Xunit;

/// <summary>Chapter runner, bacteria story, beans and maze, germ fight, virus
/// topic, germination, letter tiles.</summary>
public class Chapter2Tests : World {
	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Static fields
	/// outlive the instance, so without these resets a flag raised in one test would leak into the
	/// next, for example other_bool set by the maze or the videos.
	/// </summary>
	public Chapter2Tests() {
		Animation_events_chap2.other_bool = Animation_events_chap2.click_bool = false;
		Animation_events_chap2.inst_bool = Animation_events_chap2.fight_click_bool = false;
		Animation_events_chap2.insruction_id = 0;
		Chapter2_main.instruction_bool = false;
		Chapter2status.topic1 = Chapter2status.topic2 = Chapter2status.topic3 = Chapter2status.topic4 = false;
		// The virus test expects hud_sel to count down from 4, reaching 3 after the first HUD is
		// used and 0 after all four, so 4 is the starting value.
		chap2_fight.enemy_die = 0; chap2_fight.hud_sel = 4;
		condition_script.audio_play = false;
		Bacteria_activity.start_click = false;
	}

	/// <summary>
	/// Each Sprite is a separate instance, so Assert.Same can tell exactly which array entry a
	/// script assigned.
	/// </summary>
	static Sprite[] Sprites(int n) {
		var s = new Sprite[n];
		for (int i = 0; i < n; i++) s[i] = new Sprite();
		return s;
	}

	/// <summary>
	/// Returns the same object after deactivating it, so it can be used inline inside array
	/// initializers and Obj calls.
	/// </summary>
	static GameObject Off(GameObject g) { g.SetActive(false); return g; }

	/// <summary>Chapter2status, the event receiver and Chapter2_main with `count` scene prefabs, each
	/// holding a click_button at screen (512, 84).</summary>
	Chapter2_main Runner(int saved, int count, out GameObject events) {
		MainCamera();
		// With saved set to 0 the key is never written, and those tests expect the runner to start
		// at scene0.
		if (saved > 0) PlayerPrefs.SetInt("ch2_curent_topic", saved);
		Obj("status").AddComponent<Chapter2status>();
		events = Obj("events");
		events.AddComponent<Animation_events_chap2>();
		var m = Obj("chapter").AddComponent<Chapter2_main>();
		m.chapter = "2";
		m.scenes = new GameObject[count];
		for (int i = 0; i < count; i++) {
			// The runner's instances are found by name with Unity's "(Clone)" suffix, for example
			// "scene1(Clone)".
			m.scenes[i] = Host.Prefab(Obj("scene" + i));
			// Every scene carries its own next button at world (0, -300), which is screen (512,
			// 84), tagged click_button.
			Tappable("next", 0, -300, 50, "click_button", m.scenes[i]);
		}
		m.instruction_text = Obj("instruction");
		Obj("text", m.instruction_text).AddComponent<TextMesh>();
		// The index is chosen by Animation_events_chap2.insruction_id. Id 0 yields "tap the beans"
		// in the beans test, and id 1 yields "tap the screen".
		m.instruction = new[] { "tap the beans", "tap the screen" };
		// The hand starts hidden. The screen-tap test expects a tap to show it, and the
		// player-choice test expects a choice to hide it.
		m.objects = new[] { Off(Obj("hand")) };
		return m;
	}

	// ---- chapter runner ----

	[Fact]
	public void RunnerStartsAtTheSavedSceneAndMovesOnATapOnceTapsAreOpen() {
		var m = Runner(1, 4, out var events);
		// A single frame is enough for the saved topic 1 to open scene1 instead of scene0.
		Host.Frame();
		Assert.NotNull(GameObject.Find("scene1(Clone)"));
		Host.Click(512, 84);
		Assert.Null(GameObject.Find("scene1(Clone)"));
		Assert.NotNull(GameObject.Find("scene2(Clone)"));
		// This second tap is expected to do nothing: current_scene stays 2 because taps remain
		// closed until the click_event animation event arrives.
		Host.Click(512, 84);
		Assert.Equal(2, m.current_scene);
		// click_event goes to the event receiver and reopens taps, so the same tap then opens
		// scene3.
		events.SendMessage("click_event");
		Host.Click(512, 84);
		Assert.NotNull(GameObject.Find("scene3(Clone)"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void InstructionShowsItsTextAndAScreenTapShowsTheSceneActiveParts() {
		var m = Runner(0, 2, out _);
		// The full-screen target sits at world (0, 0) with size 100 and tag "screen", so a tap at
		// (512, 384) hits it and not the next button.
		Tappable("screen", 0, 0, 100, "screen", m.scenes[0]);
		Off(Obj("active_arrow", m.scenes[0]));
		Off(Obj("label", m.scenes[0]));
		Host.Frame();
		Assert.NotNull(GameObject.Find("scene0(Clone)"));
		// Setting inst_bool with insruction_id 1 is expected to make the runner show
		// instruction[1] on the next frame.
		Animation_events_chap2.insruction_id = 1;
		Animation_events_chap2.inst_bool = true;
		Host.Frame();
		Assert.True(m.instruction_text.activeSelf);
		Assert.Equal("tap the screen", m.instruction_text.transform.GetChild(0).GetComponent<TextMesh>().text);
		// A tap on the screen target is expected to hide the instruction, show the hand and
		// activate only active_arrow; label stays hidden.
		Host.Click(512, 384);
		Assert.False(m.instruction_text.activeSelf);
		Assert.True(m.objects[0].activeSelf);
		Assert.NotNull(GameObject.Find("active_arrow"));
		Assert.Null(GameObject.Find("label"));
		// Here the next tap does not advance, and current_scene stays 0.
		Host.Click(512, 84);
		Assert.Equal(0, m.current_scene);
	}

	[Fact]
	public void EachPlayerChoiceStoresThePlayerAndOpensItsOwnSceneThenTheSharedOne() {
		// Each tuple holds the bot object's name, the player string expected in PlayerPrefs, and
		// the index of the scene that choice opens.
		foreach (var (bot, player, own) in new[] { ("Manibot", "mani", 1), ("Manobot", "mano", 2) }) {
			// Reset clears the previous iteration's objects, so the second choice starts from a
			// fresh runner.
			Host.Reset();
			var m = Runner(0, 4, out var events);
			// The bot sits at world (200, 0), so it is tapped at screen (712, 384). It has no tag.
			Tappable(bot, 200, 0, 50, null, m.scenes[0]);
			Host.Frame();
			m.objects[0].SetActive(true);
			Host.Click(712, 384);
			Assert.Equal(player, PlayerPrefs.GetString("player"));
			Assert.NotNull(GameObject.Find("scene" + own + "(Clone)"));
			Assert.False(m.objects[0].activeSelf);
			// After either choice, click_event followed by the next tap leads both players to the
			// same scene3.
			events.SendMessage("click_event");
			Host.Click(512, 84);
			Assert.NotNull(GameObject.Find("scene3(Clone)"));
		}
	}

	[Fact]
	public void ARaisedTopicFlagIsKeptOfflineAndReachesTheServerOnline() {
		Obj("status").AddComponent<Chapter2status>();
		// The username becomes the first key of the fake server's progress entry checked below.
		PlayerPrefs.SetString("username", "asha");
		Host.Frame();
		Chapter2status.topic2 = true;
		// While offline, raising topic2 is expected within two frames to store level 2, leave the
		// upload flag at 0 and set offline_level to 1.
		Host.Frames(2);
		Assert.Equal(2, PlayerPrefs.GetInt("ch2_current_level_name"));
		Assert.Equal(0, PlayerPrefs.GetInt("ch2_current_level_upload"));
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));
		// Online returns the fake server. From here on, a raised topic is uploaded under ("asha",
		// "T1") and the flag is cleared once it is handled.
		var server = Online();
		Chapter2status.topic3 = true;
		Host.Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("ch2_current_level_upload"));
		Assert.Equal(3, server.progress[("asha", "T1")]);
		Assert.False(Chapter2status.topic3);
	}

	[Fact]
	public void AssessmentIntroSwapsItsScreenAfterNineteenSeconds() {
		var a = Obj("assess").AddComponent<Chp2_assesment>();
		a.screen_name = new[] { Off(Obj("intro")), Off(Obj("questions")) };
		// The swap falls between 18.9 s and 19.1 s of play.
		Host.Seconds(18.9f);
		Assert.True(a.screen_name[0].activeSelf);
		Host.Seconds(0.2f);
		Assert.False(a.screen_name[0].activeSelf);
		Assert.True(a.screen_name[1].activeSelf);
	}

	// ---- bacteria story ----

	[Fact]
	public void BacteriaStoryRunsDialoguesTapsAlarmAndTheHelpMessage() {
		MainCamera();
		var s = Obj("story").AddComponent<main_Script>();
		// The 100 by 100 collider on the story object at the origin lets a tap at screen centre
		// hit the story itself.
		s.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
		s.dialogue = Objs("d0", "d1", "d2", "d3", "d4", "d5", "d6");
		foreach (var d in s.dialogue) d.SetActive(false);
		s.scene = new[] { Off(Obj("activity")) };
		// Done_next sits inside the activity scene at world (300, 0), which is screen (812, 384).
		Tappable("Done_next", 300, 0, 50, null, s.scene[0]);
		s.playPause = Obj("playpause");
		s.shocked = Off(Obj("shocked"));
		s.help_us_msg = Off(Obj("help"));
		s.alarm = Obj("alarm");
		var alarm = Sound(s.alarm, 10);
		// In Unity, an AudioSource with playOnAwake starts playing when it is enabled, so keeping
		// it disabled holds the alarm back until the story turns it on.
		alarm.playOnAwake = true; alarm.enabled = false;
		s.red_light_anim = Objs("red0", "red1");
		// Both animators start disabled. The test expects red1 to be enabled with the alarm and
		// red0 to still be disabled at the end.
		foreach (var r in s.red_light_anim) r.AddComponent<Animator>().enabled = false;
		// After 60 s, a centre tap is expected to leave the activity hidden and show dialogue 1.
		Host.Seconds(60);
		Host.Click(512, 384);
		Assert.False(s.scene[0].activeSelf);
		Assert.True(s.dialogue[1].activeSelf);
		// 53.1 s later, a tap opens the activity and hides playPause, and
		// Bacteria_activity.start_click is raised within 2.1 s.
		Host.Seconds(53.1f);
		Host.Click(512, 384);
		Assert.True(s.scene[0].activeSelf);
		Assert.False(s.playPause.activeSelf);
		Host.Seconds(2.1f);
		Assert.True(Bacteria_activity.start_click);
		Host.Click(812, 384);
		Assert.False(s.scene[0].activeSelf);
		Assert.True(s.dialogue[2].activeSelf);
		// 34.1 s after Done_next, the alarm plays together with the shocked figure and red1's
		// animator. Two seconds later it has stopped and dialogue 3 shows.
		Host.Seconds(34.1f);
		Assert.True(alarm.isPlaying);
		Assert.True(s.shocked.activeSelf);
		Assert.True(s.red_light_anim[1].GetComponent<Animator>().enabled);
		Host.Seconds(2);
		Assert.False(alarm.isPlaying);
		Assert.True(s.dialogue[3].activeSelf);
		Host.Seconds(9);
		Assert.True(s.dialogue[4].activeSelf);
		Host.Click(512, 384);
		Assert.True(s.dialogue[5].activeSelf);
		// 9 s after that, dialogue 4 shows. A tap brings dialogue 5, and 84.1 s later dialogue 6
		// and the help message appear.
		Host.Seconds(84.1f);
		Assert.True(s.dialogue[6].activeSelf);
		Assert.True(s.help_us_msg.activeSelf);
		Assert.False(s.red_light_anim[0].GetComponent<Animator>().enabled);
		Assert.Empty(Host.errors);
	}

	// ---- beans and maze ----

	[Fact]
	public void BeansTapSwapsTheBeansAndMovesTheChapterOn() {
		var m = Runner(0, 2, out _);
		var beans = Obj("beans step").AddComponent<Beans>();
		beans.objectss = new[] { Obj("closed"), Off(Obj("open")) };
		// The beans target sits at world (-200, 0), which is screen (312, 384).
		Tappable("beans", -200, 0);
		// The instruction "tap the beans" is expected to be visible after two frames.
		Host.Frame(); Host.Frame();
		Assert.Equal("tap the beans", m.instruction_text.transform.GetChild(0).GetComponent<TextMesh>().text);
		Assert.True(m.instruction_text.activeSelf);
		// One tap and one frame are expected to swap the closed beans for the open ones, hide the
		// instruction and advance to scene1.
		Host.Click(312, 384);
		Host.Frame();
		Assert.True(beans.objectss[1].activeSelf);
		Assert.False(beans.objectss[0].activeSelf);
		Assert.NotNull(GameObject.Find("scene1(Clone)"));
		Assert.False(m.instruction_text.activeSelf);
	}

	Maze_Anim Maze(int state, int track, int cross, int tick) {
		// These four keys are set before the first frame, which is when the maze reads them.
		PlayerPrefs.SetInt("state_maze", state); PlayerPrefs.SetInt("track", track);
		PlayerPrefs.SetInt("cross", cross); PlayerPrefs.SetInt("tick", tick);
		var maze = Obj("maze").AddComponent<Maze_Anim>();
		maze.red_track = Objs("t0", "t1", "t2");
		// Each track gets two children, index 0 named a and index 1 named b. Drawn checks whether
		// the child with that index is active.
		foreach (var t in maze.red_track) { Off(Obj("a", t)); Off(Obj("b", t)); }
		maze.red_cross = new[] { Off(Obj("x0")), Off(Obj("x1")) };
		maze.green_tick = new[] { Off(Obj("v0")), Off(Obj("v1")) };
		Host.Frame();
		return maze;
	}

	static bool Drawn(GameObject track, int child) { return track.transform.GetChild(child).gameObject.activeSelf; }

	[Fact]
	public void MazeDrawsTheEarnedTracksAndTickThenTheNewTrackAndMovesOn() {
		// State 1, track 2, cross 1 and tick 0 are expected to draw track0's b child and track1's
		// a child at once, show one cross and show tick 0.
		var maze = Maze(1, 2, 1, 0);
		Assert.True(Drawn(maze.red_track[0], 1) && Drawn(maze.red_track[1], 0));
		Assert.False(Drawn(maze.red_track[2], 0));
		Assert.True(maze.red_cross[0].activeSelf);
		Assert.False(maze.red_cross[1].activeSelf);
		Assert.True(maze.green_tick[0].activeSelf);
		// Track2's b child appears within 2.1 s. other_bool, which lets the chapter move on, is
		// raised only between 2.1 s and 3.1 s.
		Host.Seconds(2.1f);
		Assert.True(Drawn(maze.red_track[2], 1));
		Assert.False(Animation_events_chap2.other_bool);
		Host.Seconds(1);
		Assert.True(Animation_events_chap2.other_bool);
	}

	[Fact]
	public void MazeAfterALossShowsTheNewCrossAndMovesOnOnlyAfterTheTrackIsDrawn() {
		// After a loss (state 0), both crosses show and no tick does.
		var maze = Maze(0, 0, 1, 0);
		Assert.True(maze.red_cross[0].activeSelf && maze.red_cross[1].activeSelf);
		Assert.False(maze.green_tick[0].activeSelf);
		// Track0's b child is drawn by 5.9 s, and other_bool follows between 5.9 s and 6.1 s.
		Host.Seconds(5.9f);
		Assert.True(Drawn(maze.red_track[0], 1));
		Assert.False(Animation_events_chap2.other_bool);
		Host.Seconds(0.2f);
		Assert.True(Animation_events_chap2.other_bool);
	}

	// ---- germ fight ----

	/// <summary>A fight with its enemies at screen (312 + 200 i, 484), a bullet prefab and four HUDs.</summary>
	chap2_fight Fight(string scene, int enemies, string enemyTag = "bad") {
		// The camera is created only when none exists, so Fight can be combined with Runner, which
		// already made one.
		if (Camera.main == null) MainCamera();
		var f = Obj("fight").AddComponent<chap2_fight>();
		f.scene_name = scene;
		f.player = Obj("player");
		f.player.AddComponent<SpriteRenderer>();
		f.player_sprit = Sprites(3);
		Obj("shooter", f.gameObject).AddComponent<SpriteRenderer>();
		// The bullet prefab is placed at world (-400, -300), away from every enemy.
		var b = Host.Prefab(Obj("bullet", null, -400, -300));
		b.AddComponent<SpriteRenderer>();
		var col = b.AddComponent<BoxCollider2D>();
		col.isTrigger = true; col.size = new Vector2(20, 20);
		b.AddComponent<Rigidbody2D>();
		var bl = b.AddComponent<bullet>();
		// The bullet is given the scene name, and the tests expect different hit rules for
		// scene10, scene9 and virus.
		bl.code = scene; bl.explosion = Host.Prefab(Obj("boom"));
		f.bullets = b;
		f.enemy = new GameObject[enemies];
		f.Spawnpoints = new Transform[enemies];
		for (int i = 0; i < enemies; i++) {
			// Enemy i sits at world (-200 + 200 i, 100), which is screen (312 + 200 i, 484). It is
			// named germ, or virus_red for any other tag.
			f.enemy[i] = Host.Prefab(Tappable(enemyTag == "bad" ? "germ" : "virus_red", -200 + 200 * i, 100, 60, enemyTag));
			f.enemy[i].AddComponent<SpriteRenderer>();
			f.Spawnpoints[i] = Obj("spawn", null, -200 + 200 * i, 100).transform;
		}
		f.HUDs = Objs("hud0", "hud1", "hud2", "hud3");
		foreach (var h in f.HUDs) h.AddComponent<SpriteRenderer>();
		f.bullet_sprites = Sprites(4);
		f.selection_sprties_active = Sprites(5);
		f.selection_sprties_Inactive = Sprites(5);
		f.happy_back = Off(Obj("happy"));
		f.dialogue2 = Off(Obj("dialogue2"));
		// dialogue2 holds a child named dialogue with its own sound.
		Sound(Obj("dialogue", f.dialogue2), 2);
		return f;
	}

	[Fact]
	public void FightOpensOnItsEventTwoHitsKillEachGermThenMazeKeysAndTheChapterMovesOnOnce() {
		var m = Runner(0, 3, out var events);
		var f = Fight("scene10", 2);
		Host.Frame();
		var germ = GameObject.Find("germ(Clone)");
		// This tap comes before fight_event, so it must not fire a bullet.
		Host.Click(312, 484);
		Assert.Null(GameObject.Find("bullet(Clone)"));
		events.SendMessage("fight_event");
		Host.Click(312, 484); Host.Frame();
		// In scene10 the first hit only tints the germ's red channel to 0.4. The second hit
		// destroys it within 0.3 s and counts one death.
		Assert.Equal(0.4f, germ.GetComponent<SpriteRenderer>().color.r, 3);
		Host.Click(312, 484); Host.Seconds(0.3f);
		Assert.True(germ == null);
		Assert.Equal(1, chap2_fight.enemy_die);
		Host.Click(512, 484); Host.Frame();
		Host.Click(512, 484); Host.Frame();
		// After the second germ dies, the happy background shows and HUD 0 hides. dialogue2
		// follows within 2.1 s.
		Assert.True(f.happy_back.activeSelf);
		Assert.False(f.HUDs[0].activeSelf);
		Host.Seconds(2.1f);
		Assert.True(f.dialogue2.activeSelf);
		Host.Seconds(2);
		// Winning is expected to store track 1 and state_maze 0 before the chapter advances.
		Assert.Equal(1, PlayerPrefs.GetInt("track"));
		Assert.Equal(0, PlayerPrefs.GetInt("state_maze"));
		Assert.Equal(0, m.current_scene);
		// The runner moves to scene 1 between 4.1 s and 7.2 s after the win, and ten more seconds
		// must not advance it a second time.
		Host.Seconds(3.1f);
		Assert.Equal(1, m.current_scene);
		Host.Seconds(10);
		Assert.Equal(1, m.current_scene);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Scene9BulletFliesToTheGermAndOneHitKillsThenThePlayerLeaves() {
		var f = Fight("scene9", 2);
		var events = Obj("events");
		events.AddComponent<Animation_events_chap2>();
		Host.Frame();
		events.SendMessage("fight_event");
		Host.Click(312, 484); Host.Seconds(0.8f);
		// In scene9 one hit kills the first germ within 0.8 s, so the germ still found is the
		// second one, at world x 0.
		Assert.Equal(0, GameObject.Find("germ(Clone)").transform.position.x);
		Host.Click(512, 484); Host.Seconds(0.8f);
		// In scene9 enemy_die is expected to reach -1 after both kills, then state_maze -1, the
		// shooter sprite player_sprit[2] and finally other_bool.
		Assert.Equal(-1, chap2_fight.enemy_die);
		Host.Seconds(2);
		Assert.Equal(-1, PlayerPrefs.GetInt("state_maze"));
		Assert.Same(f.player_sprit[2], f.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
		Host.Seconds(3.1f);
		Assert.True(Animation_events_chap2.other_bool);
	}

	[Fact]
	public void ChoosingAWeaponMarksOnlyItsHudAndLoadsItsBullet() {
		var f = Fight("scene10", 1);
		string[] tags = { "soap", "medicine", "toothpaste", "fruit" };
		// The weapon targets sit at world (-300 + 200 i, -200), which is screen (212 + 200 i,
		// 184).
		for (int i = 0; i < 4; i++) Tappable(tags[i], -300 + 200 * i, -200, 50, tags[i]);
		Obj("events").AddComponent<Animation_events_chap2>().SendMessage("fight_event");
		Host.Frame();
		// Soap, HUD 0, is the selection before any weapon tap.
		Assert.Same(f.selection_sprties_active[0], f.HUDs[0].GetComponent<SpriteRenderer>().sprite);
		// A tap at (412, 184) chooses medicine, index 1. That HUD is expected to take its active
		// sprite, HUD 0 its inactive sprite, and the bullet prefab bullet_sprites[1].
		Host.Click(412, 184); Host.Frame();
		Assert.Same(f.selection_sprties_active[1], f.HUDs[1].GetComponent<SpriteRenderer>().sprite);
		Assert.Same(f.selection_sprties_Inactive[0], f.HUDs[0].GetComponent<SpriteRenderer>().sprite);
		Assert.Same(f.bullet_sprites[1], f.bullets.GetComponent<SpriteRenderer>().sprite);
	}

	// ---- virus topic ----

	[Fact]
	public void VirusFightHidesEachChosenHudOnAHitAndClosesAtZero() {
		MainCamera();
		var scene = Obj("virus scene");
		// scene2_scriptv sits on the object that is expected to close, handing over to next_scene.
		var close = scene.AddComponent<scene2_scriptv>();
		close.next_scene = Off(Obj("next"));
		var f = Fight("virus", 1, "virus");
		string[] tags = { "soap", "medicine", "toothpaste", "fruit" };
		for (int i = 0; i < 4; i++) Tappable(tags[i], -300 + 200 * i, -200, 50, tags[i]);
		Obj("events").AddComponent<Animation_events_chap2>().SendMessage("fight_event");
		Host.Frame();
		Assert.Same(f.selection_sprties_active[0], f.HUDs[0].GetComponent<SpriteRenderer>().sprite);
		// Two hits with the chosen weapon hide that weapon's HUD and lower hud_sel from 4 to 3.
		Host.Click(312, 484);
		Host.Click(312, 484);
		Assert.False(f.HUDs[0].activeSelf);
		Assert.Equal(3, chap2_fight.hud_sel);
		// Each later round picks weapon i at (212 + 200 i, 184) and hits the virus once, bringing
		// hud_sel to 0.
		for (int i = 1; i < 4; i++) { Host.Click(212 + 200 * i, 184); Host.Click(312, 484); }
		Assert.Equal(0, chap2_fight.hud_sel);
		// The virus survives the last hit and is removed within 3.1 s, after which the scene
		// deactivates and next_scene shows.
		Assert.NotNull(GameObject.Find("virus_red(Clone)"));
		Host.Seconds(3.1f);
		Assert.Null(GameObject.Find("virus_red(Clone)"));
		Assert.False(scene.activeSelf);
		Assert.True(close.next_scene.activeSelf);
	}

	[Fact]
	public void FiveItemsDroppedOnManiPlayTheirDialoguesAndSpritesAndTheLastMovesOn() {
		// The drag stays enabled only while this static is true. It is cleared at the end so it
		// does not leak into other tests.
		hideMasterFungiDrag.activateClick = true;
		// With the camera at (-500, 0), the item at world (-873, 12) is at screen (512 - 373, 384
		// + 12) = (139, 396), and the zone at world (-500, 0) is at screen centre.
		MainCamera(-500, 0);
		var item = Tappable("item", -873, 12, 40);
		item.AddComponent<SpriteRenderer>();
		item.AddComponent<Rigidbody2D>();
		// Drag2 lets Host.Drag carry the item. The zone's trigger collider, holding
		// dragndrop_virus, receives the drop.
		item.AddComponent<Drag2>();
		var zone = Tappable("zone", -500, 0, 100);
		zone.GetComponent<BoxCollider2D>().isTrigger = true;
		var d = zone.AddComponent<dragndrop_virus>();
		d.shoot_items = item;
		d.mani = Obj("mani");
		d.mani.AddComponent<SpriteRenderer>();
		d.instruction = Obj("instruction");
		d.mani_sprite = Sprites(4);
		d.items_sprite = Sprites(6);
		d.dialogues = Obj("dialogues");
		foreach (var n in new[] { "Dialogue39", "Dialogue40" }) Sound(Off(Obj(n, d.dialogues)), 1);
		Sound(Obj("voice", Off(Obj("Dialogue41", d.dialogues))), 1);
		Host.Frame();
		Host.Drag(139, 396, 512, 384);
		Host.Click(900, 700);
		Host.Seconds(2.1f);
		// 2.1 s after the first drop, mani shows sprite 0 and Dialogue40 is active.
		Assert.Same(d.mani_sprite[0], d.mani.GetComponent<SpriteRenderer>().sprite);
		Assert.True(d.dialogues.transform.Find("Dialogue40").gameObject.activeSelf);
		Host.Seconds(2);
		// Two seconds later, the item is back at its start x with items_sprite[1], ready for the
		// next drop.
		Assert.Equal(-873, item.transform.position.x);
		Assert.Same(d.items_sprite[1], item.GetComponent<SpriteRenderer>().sprite);
		Host.Drag(139, 396, 512, 384);
		Host.Seconds(2.1f);
		// The second drop plays Dialogue39 and mani_sprite[1].
		Assert.True(d.dialogues.transform.Find("Dialogue39").gameObject.activeSelf);
		Assert.Same(d.mani_sprite[1], d.mani.GetComponent<SpriteRenderer>().sprite);
		// Drops three to five follow the same rhythm: 2 s wait, drag, 2.1 s.
		for (int n = 3; n <= 5; n++) { Host.Seconds(2); Host.Drag(139, 396, 512, 384); Host.Seconds(2.1f); }
		// 1.5 s after the fifth drop, mani and the instruction hide. other_bool is raised only in
		// the next 2 s.
		Host.Seconds(1.5f);
		Assert.False(d.mani.activeSelf);
		Assert.False(d.instruction.activeSelf);
		Assert.False(Animation_events_chap2.other_bool);
		Host.Seconds(2);
		Assert.True(Animation_events_chap2.other_bool);
		Assert.Empty(Host.errors);
		hideMasterFungiDrag.activateClick = false;
	}

	[Fact]
	public void VirusCutSceneSwapsFiguresThenPlaysFourDialoguesAndShowsTheInstruction() {
		var v = Obj("cut").AddComponent<scene3_scriptv>();
		v.figures = Objs("f0", "f1", "f2", "f3", "f4", "f5");
		// Figures 0 and 5 start visible; 1 to 4 start hidden.
		for (int i = 1; i < 5; i++) v.figures[i].SetActive(false);
		v.figures[1].AddComponent<SpriteRenderer>();
		v.virus_sprite = Sprites(3);
		v.instruction = Off(Obj("instruction"));
		v.dialogues = Obj("dialogues");
		foreach (var n in new[] { "Dialogue36", "Dialogue37", "Dialogue37_1", "Dialogue38" }) Sound(Obj("voice", Off(Obj(n, v.dialogues))), 1);
		// By 3.1 s figure 1 replaces figure 0. By 9.1 s it carries virus_sprite[2].
		Host.Seconds(3.1f);
		Assert.True(v.figures[1].activeSelf);
		Assert.False(v.figures[0].activeSelf);
		Host.Seconds(6);
		Assert.Same(v.virus_sprite[2], v.figures[1].GetComponent<SpriteRenderer>().sprite);
		// By 12.1 s figure 3 shows, figure 5 is hidden and Dialogue36 has begun.
		Host.Seconds(3);
		Assert.True(v.figures[3].activeSelf);
		Assert.False(v.figures[5].activeSelf);
		Assert.True(v.dialogues.transform.Find("Dialogue36").gameObject.activeSelf);
		// Dialogue38 is active by 18.1 s. By 20.1 s it is off and the instruction and figure 4
		// show.
		Host.Seconds(6);
		Assert.True(v.dialogues.transform.Find("Dialogue38").gameObject.activeSelf);
		Assert.False(v.instruction.activeSelf);
		Host.Seconds(2);
		Assert.True(v.instruction.activeSelf);
		Assert.True(v.figures[4].activeSelf);
		Assert.False(v.dialogues.transform.Find("Dialogue38").gameObject.activeSelf);
	}

	// ---- germination ----

	/// <summary>Seed activity: "sure" at screen (512, 184), bean seed (312, 384), maize seed (712, 384),
	/// water, sun and air at (212|512|812, 584); dialogue16 plays for 5 s.</summary>
	condition_script Seeds() {
		MainCamera();
		var c = Obj("seeds").AddComponent<condition_script>();
		Obj("c0", c.gameObject); Obj("c1", c.gameObject);
		var voices = Obj("voices", c.gameObject);
		// The voices root gets a source with a 5-second clip plus twelve child sources. The bean
		// test can pick a seed only after waiting those 5 s.
		voices.AddComponent<AudioSource>().clip = Clip(5);
		for (int i = 0; i < 12; i++) Obj("v" + i, voices).AddComponent<AudioSource>();
		c.scenes = new[] { Obj("ask"), Off(Obj("activity")) };
		// sure at world (0, -200) is tapped at (512, 184) at the end of this helper, which opens
		// the activity scene.
		Tappable("sure", 0, -200, 50, "sure", c.scenes[0]);
		c.objects = new[] { Off(Obj("conditions")), Off(Obj("bean pot")), Off(Obj("maize pot")),
			Tappable("bean seed", -200, 0, 50, "beanseed"), Tappable("maize seed", 200, 0, 50, "maizeseed") };
		// The drop collider inside the conditions panel starts disabled. The bean test expects it
		// enabled about 10 s after growth.
		Tappable("drop", 0, 0, 10, null, c.objects[0]).GetComponent<Collider2D>().enabled = false;
		c.bean = Tappable("bean", -400, -300); c.maize = Tappable("maize", 400, -300);
		// Both pot colliders start disabled. Only the chosen seed's pot is expected to enable its
		// own collider, one frame after the choice.
		c.bean.GetComponent<Collider2D>().enabled = c.maize.GetComponent<Collider2D>().enabled = false;
		c.seed_bean = Obj("seed bean"); c.seed_maize = Obj("seed maize");
		// Water, sun and air sit at world (-300 | 0 | 300, 200), which is screen (212 | 512 | 812,
		// 584).
		c.water_obj = Tappable("water", -300, 200, 50, "water");
		c.sun_obj = Tappable("sun", 0, 200, 50, "sun");
		c.air_obj = Tappable("air", 300, 200, 50, "air");
		c.anim_off = Obj("idle");
		c.anim_off.AddComponent<Animator>();
		c.water_anim = Off(Obj("rain")); c.sun_anim = Off(Obj("shine")); c.air_anim = Off(Obj("wind"));
		c.bean_anim = Off(Obj("bean grows")); c.maize_anim = Off(Obj("maize grows"));
		c.dialogue17 = Obj("dialogue17");
		Sound(c.dialogue17, 3);
		Host.Frame();
		Host.Click(512, 184);
		return c;
	}

	[Fact]
	public void ChosenBeanOpensAfterDialogue16AndGrowsWithWaterSunAndAir() {
		var c = Seeds();
		Assert.True(c.scenes[1].activeSelf);
		// A seed tap while the first voice plays is expected to leave the bean seed visible.
		Host.Click(312, 384);
		Assert.True(c.objects[3].activeSelf);
		Host.Seconds(5);
		// After 5 s the tap takes effect: both seeds hide, the conditions panel and bean pot show,
		// and dialogue17 starts.
		Host.Click(312, 384);
		Assert.False(c.objects[3].activeSelf || c.objects[4].activeSelf);
		Assert.True(c.objects[0].activeSelf && c.objects[1].activeSelf);
		Assert.True(c.dialogue17.GetComponent<AudioSource>().isPlaying);
		Host.Frame();
		Assert.True(c.bean.GetComponent<Collider2D>().enabled);
		Assert.False(c.maize.GetComponent<Collider2D>().enabled);
		// Water shows rain, disables its own collider and stops the idle animator.
		Host.Click(212, 584);
		Assert.True(c.water_anim.activeSelf);
		Assert.False(c.water_obj.GetComponent<Collider2D>().enabled);
		Assert.False(c.anim_off.GetComponent<Animator>().enabled);
		// Growth needs all three conditions: after sun the bean still has not grown, and air
		// completes it.
		Host.Click(512, 584);
		Assert.False(c.bean_anim.activeSelf);
		Host.Click(812, 584);
		Assert.True(c.bean_anim.activeSelf);
		Assert.False(c.seed_bean.activeSelf);
		Assert.False(c.maize_anim.activeSelf);
		Host.Seconds(10);
		Assert.True(c.objects[0].transform.GetChild(0).GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void ChosenMaizeOpensAndGrowsAndItsLastDialogueEventHidesIt() {
		var c = Seeds();
		// Waiting the 5 s first lets the maize choice work on the first tap.
		Host.Seconds(5);
		Host.Click(712, 384);
		Assert.True(c.objects[2].activeSelf);
		Host.Frame();
		Assert.True(c.maize.GetComponent<Collider2D>().enabled);
		Assert.False(c.bean.GetComponent<Collider2D>().enabled);
		foreach (var x in new[] { 212, 512, 812 }) Host.Click(x, 584);
		Assert.True(c.maize_anim.activeSelf);
		Assert.False(c.seed_maize.activeSelf);
		// Only the chosen seed is hidden on growth; the bean seed stays visible.
		Assert.True(c.seed_bean.activeSelf);
		// The last_dialogue message is expected to hide the maize growth animation.
		c.gameObject.SendMessage("last_dialogue");
		Assert.False(c.maize_anim.activeSelf);
	}

	[Fact]
	public void SeedVideosAreAskedInOrderAndMoveTheChapterOnThenTheLastDialogueShows() {
		Obj("bean video").AddComponent<ch3vid>().seed = "bean";
		// For "bean", both movie names are requested in order within 5.2 s, and other_bool follows
		// between 5.2 s and 5.6 s.
		Host.Seconds(5.2f);
		Assert.Equal(new[] { "Movie The-Seed-Germination-Process.mp4", "Movie Epigeal-germination-climbing-bean-time-lapse.mp4" }, Host.requests);
		Assert.False(Animation_events_chap2.other_bool);
		Host.Seconds(0.4f);
		Assert.True(Animation_events_chap2.other_bool);
		// Reset clears the objects and requests, but other_bool is static, so it is cleared by
		// hand.
		Host.Reset();
		Animation_events_chap2.other_bool = false;
		// The seed string "maze" is the one whose request names are checked below.
		Obj("maize video").AddComponent<ch3vid>().seed = "maze";
		Host.Seconds(1.1f);
		Assert.Equal(new[] { "Movie mazea.mp4", "Movie mazeb.mp4" }, Host.requests);
		Host.Seconds(0.7f);
		Assert.True(Animation_events_chap2.other_bool);
		var f = Obj("end").AddComponent<finish>();
		f.objects = Objs("a", "b", "c", "d", "e", "f");
		f.dialogue20 = Off(Obj("dialogue20"));
		// last_dialogue is expected to show dialogue20 and hide all six objects.
		f.gameObject.SendMessage("last_dialogue");
		Assert.True(f.dialogue20.activeSelf);
		foreach (var o in f.objects) Assert.False(o.activeSelf);
	}

	// ---- letter tiles ----

	/// <summary>Tiles at screen (162 + 100 i, 84), tile "m"'s story holds one "cat" at the centre;
	/// returns after the first intro screen (35 s).</summary>
	Button Tiles() {
		MainCamera();
		var b = Obj("tiles").AddComponent<Button>();
		string[] n = { "m", "r1", "s", "b", "r", "e", "n", "g" };
		b.tile = new GameObject[8]; b.tile_Text1 = new GameObject[8]; b.animation = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			// Tile i sits at world (-350 + 100 i, -300), which is screen (162 + 100 i, 84). Every
			// tile collider starts disabled.
			b.tile[i] = Tappable(n[i], -350 + 100 * i, -300, 60);
			b.tile[i].GetComponent<Collider2D>().enabled = false;
			b.tile[i].AddComponent<SpriteRenderer>();
			Sound(b.tile[i], 1);
			b.tile_Text1[i] = Obj("text");
			b.animation[i] = Host.Prefab(Obj("story" + i));
			Sound(b.animation[i], 1);
			// Each story prefab gets three hidden parts.
			for (int k = 0; k < 3; k++) Off(Obj("part", b.animation[i]));
		}
		// Only story0 holds a tappable cat, at screen centre. The other stories are expected to
		// end by time alone.
		var cat = Tappable("cat", 0, 0, 50, null, b.animation[0]);
		cat.AddComponent<Animator>().enabled = false;
		Obj("particle", cat);
		b.anim_cout = new int[8];
		// anim_cout[0] starts at 1, and the replay test expects it to stay 1.
		b.anim_cout[0] = 1;
		b.first_time = new bool[8];
		b.leaves = new[] { Obj("leaves").AddComponent<ParticleSystem>() };
		// The screens are intro, second intro, end, next screen and all played, in that order.
		b.screens = new[] { Obj("intro"), Off(Obj("intro2")), Off(Obj("end")), Obj("next screen"), Off(Obj("all played")) };
		b.dailogues = Obj("voices");
		b.ins_text = Off(Obj("ins"));
		b.cur_act = Obj("activity");
		b.assessm = Off(Obj("assessment"));
		// Next is at screen (912, 684) and Next_asses at (912, 584).
		Tappable("Next", 400, 300); Tappable("Next_asses", 400, 200);
		Host.Seconds(35.1f);
		return b;
	}

	[Fact]
	public void TileStoriesGreyTheirTilesAndAllEightOpenTheEndScreens() {
		var b = Tiles();
		Assert.True(b.screens[1].activeSelf);
		Assert.False(b.screens[0].activeSelf);
		// 103 s after the second intro appears, the instruction shows and the voices hide.
		Host.Seconds(103);
		Assert.True(b.ins_text.activeSelf);
		Assert.False(b.dailogues.activeSelf);
		// Tapping tile m hides the instruction. 2.1 s later the cat can be tapped, which enables
		// its animator.
		Host.Click(162, 84);
		Assert.False(b.ins_text.activeSelf);
		Host.Seconds(2.1f);
		var cat = GameObject.Find("cat");
		Host.Click(512, 384);
		Assert.True(cat.GetComponent<Animator>().enabled);
		Host.Seconds(7.1f);
		// 7.1 s after the tap, the cat is gone and tile 0 is greyed to red 0.8. The instruction
		// returns and tile 1's collider is enabled.
		Assert.True(cat == null);
		Assert.Equal(0.8f, b.tile[0].GetComponent<SpriteRenderer>().color.r, 3);
		Assert.True(b.ins_text.activeSelf && b.tile[1].GetComponent<Collider2D>().enabled);
		// Every other tile is tapped in turn with a 50 s wait. The all-played screen must not show
		// before the eighth.
		for (int i = 1; i < 8; i++) { Assert.False(b.screens[4].activeSelf); Host.Click(162 + 100 * i, 84); Host.Seconds(50); }
		Assert.True(b.screens[4].activeSelf);
		Assert.Equal(0.8f, b.tile[7].GetComponent<SpriteRenderer>().color.r, 3);
		// Next is expected to show the end screen and hide the next screen. Next_asses then opens
		// the assessment and hides the activity.
		Host.Click(912, 684);
		Assert.True(b.screens[2].activeSelf);
		Assert.False(b.screens[3].activeSelf);
		Host.Click(912, 584);
		Assert.True(b.assessm.activeSelf);
		Assert.False(b.cur_act.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AReplayedStoryNeedsOnlyItsOwnTapsAndCountsOnce() {
		var b = Tiles();
		Host.Seconds(103);
		// Tile m is played twice. Each round must remove its story instance and leave anim_cout[0]
		// at 1.
		for (int round = 0; round < 2; round++) {
			Host.Click(162, 84); Host.Seconds(2.1f);
			Host.Click(512, 384); Host.Seconds(7.1f);
			Assert.Equal(1, b.anim_cout[0]);
			Assert.Null(GameObject.Find("story0(Clone)"));
		}
		// The replay is counted only once, so click_counter is 1.
		Assert.Equal(1, b.click_counter);
	}
}
