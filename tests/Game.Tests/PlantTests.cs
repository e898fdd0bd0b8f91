/*
 * Drives the plant lessons and quizzes through the shared test host. Each test builds a scene of
 * named objects and attaches one game script. It then advances simulated time, taps screen points
 * and checks which objects show, their tints and positions, the saved prefs and the marks the fake
 * server received. A screen tap is an object's world position shifted by (512, 384), so world
 * (-100, 300) is tapped at (412, 684). xUnit makes a new instance for each test, but static fields
 * outlive it, so the constructor resets the shared scores and the student id.
 */
using UnityEngine;
using Xunit;

/// <summary>Flowering plants, living or non-living, seeds, plants explore and sort.</summary>
public class PlantTests : World {
	public PlantTests() {
		// Each test starts from a score of 32, an unfinished activity and no pending click. The id
		// "7" is the key the fake server files uploaded marks under.
		Assesment.b_score = 32; Assesment.act_complete = false; breng_assessment.click = false;
		PlayerPrefs.SetString("std_id", "7");
	}

	/// <summary>
	/// Returns a child by index, in the order the Obj calls created the children.
	/// </summary>
	static GameObject Kid(GameObject g, int i) { return g.transform.GetChild(i).gameObject; }
	/// <summary>
	/// Reads the material colour, so it sees tints a script sets through the renderer's material.
	/// </summary>
	static Color Tint(GameObject g) { return g.GetComponent<Renderer>().material.color; }
	/// <summary>
	/// Adds a SpriteRenderer, so scripts that look one up on the object find it.
	/// </summary>
	static GameObject Sprite(GameObject g) { g.AddComponent<SpriteRenderer>(); return g; }

	/// <summary>Dialogue holders under one parent, each voiced for 2 s on itself or (from, to) on its first child.</summary>
	static GameObject Voices(int n, int from, int to) {
		var p = Obj("dialogues");
		for (int i = 0; i < n; i++) {
			var d = Obj("d" + i, p); d.SetActive(false);
			// Holders whose index lies in [from, to] get a child named voice that carries the
			// clip, and the rest carry it themselves. For example, Voices(7, 4, 4) voices only d4,
			// through its child.
			Sound(i >= from && i <= to ? Obj("voice", d) : d, 2);
		}
		return p;
	}

	// ---- living or non-living ----
	Assesment LivingQuiz(out TextMesh verdict, params string[] steps) {
		MainCamera();
		var text = Obj("verdict"); verdict = text.AddComponent<TextMesh>();
		var voice = Obj("voice"); Sound(voice, 1);
		var a = Obj("assess").AddComponent<Assesment>();
		// Makes one step object per name, and only the first starts active. Both "living" and
		// "nliving" end in "living", so both get a breng_assessment with eight yes/no rows.
		a.a1 = new GameObject[steps.Length];
		for (int s = 0; s < steps.Length; s++) {
			var step = a.a1[s] = Obj(steps[s]);
			step.SetActive(s == 0);
			// Steps such as finish and title stay plain objects with no script.
			if (!steps[s].EndsWith("living")) continue;
			var b = step.AddComponent<breng_assessment>();
			b.object_name = steps[s]; b.text_liv = text; b.audio_surce = voice;
			// Row q sits at world y 300 − 60q, with yes at x −100 and no at x 100. Its children
			// are, in order, yes (0), no (1), yes_green (2) and no_grey (3), and the test reads
			// them by these indices.
			for (int q = 0; q < 8; q++) {
				var row = Obj("q" + q, step);
				Sound(Tappable("y_yellow", -100, 300 - 60 * q, 40, null, row), 0.5f);
				Sound(Tappable("n_yellow", 100, 300 - 60 * q, 40, null, row), 0.5f);
				Obj("yes_green", row).SetActive(false);
				Obj("no_grey", row).SetActive(false);
			}
		}
		return a;
	}

	/// <summary>
	/// Maps a row to the screen point of LivingQuiz's layout, with x 412/612 for world x −100/100.
	/// Row 0 maps to y 684. Only a no tap waits 1.1 s before returning; a yes tap returns at once.
	/// </summary>
	static void Answer(int row, bool yes) {
		Host.Click(yes ? 412 : 612, 684 - 60 * row);
		if (!yes) Host.Seconds(1.1f);
	}

	[Fact]
	public void LivingQuizCostsAPointPerWrongAnswerAndSendsTheMarkOutOfTen() {
		var server = Online();
		Obj("marks").AddComponent<Marks_upload>();
		Assesment.b_score = 30f / 32 * 10; // an earlier assessment's mark in this session
		// Two answer steps come first, then finish and three more plain steps.
		var a = LivingQuiz(out var verdict, "living", "nliving", "finish", "s3", "s4", "title");
		Host.Seconds(17);
		Answer(0, true);
		// The first yes tap, 17 s in, leaves row 0's green mark hidden.
		Assert.False(Kid(Kid(a.a1[0], 0), 2).activeSelf);
		Host.Seconds(1.5f);
		Answer(0, false);
		var row0 = Kid(a.a1[0], 0);
		// After the no, row 0 shows both its grey mark (child 3) and its green mark (child 2).
		Assert.True(Kid(row0, 3).activeSelf); Assert.True(Kid(row0, 2).activeSelf);
		Answer(0, true);
		for (int q = 1; q < 7; q++) Answer(q, true);
		Host.Frame();
		// Seven answered rows leave the verdict empty; only the eighth fills it.
		Assert.Equal("", verdict.text);
		Answer(7, true);
		Host.Frame();
		Assert.Equal("Living Thing", verdict.text);
		// 5.1 s after the verdict the living step hides, the non-living step shows and the text
		// clears.
		Host.Seconds(5.1f);
		Assert.False(a.a1[0].activeSelf); Assert.True(a.a1[1].activeSelf);
		Assert.Equal("", verdict.text);
		// On the non-living step row 4 is answered no and the rest yes.
		for (int q = 0; q < 8; q++) Answer(q, q != 4);
		Host.Frame();
		Assert.Equal("Non-Living Thing", verdict.text);
		Host.Seconds(5.1f);
		Assert.True(a.a1[2].activeSelf); Assert.False(a.a1[1].activeSelf);
		// b_score keeps the 9.375 set before the quiz (30 / 32 × 10). Two frames later the upload
		// carries that value as q1 for student 7.
		Assert.Equal(30f / 32 * 10, Assesment.b_score);
		Host.Frames(2);
		Assert.Equal("9.375", server.marks[("score_breng.php", "7")]["q1"]);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AVerdictOnTheLastStepDoesNotReadPastTheSteps() {
		// With a single step, the quiz ends on its verdict. The checks require that nothing is
		// logged, the step stays shown and b_score keeps the constructor's 32.
		var a = LivingQuiz(out _, "living");
		Host.Seconds(18.1f);
		for (int q = 0; q < 8; q++) Answer(q, true);
		Host.Seconds(5.2f);
		Assert.Empty(Host.errors);
		Assert.True(a.a1[0].activeSelf);
		Assert.Equal(32, Assesment.b_score);
	}

	// ---- plants explore and sort ----
	static readonly string[] barNames = { "no_of_petals 3", "no_of_petals 4&5", "broad", "narrow", "parallel", "Network", "Monocot", "Dicot" };

	/// <summary>
	/// Builds scene3 with four tappable plants at world y 250 and eight bars in a hidden row at
	/// world y −250. Bar i sits at x −350 + 100i, so it is tapped at screen (162 + 100i, 134). The
	/// 3.1 s wait comes before any test tap.
	/// </summary>
	scene3_script Sort(out GameObject next, out GameObject bars) {
		MainCamera();
		var s = Obj("scene3").AddComponent<scene3_script>();
		s.current = s.gameObject;
		s.next_scene = next = Obj("scene4"); next.SetActive(false);
		s.bg_screen = Obj("bg"); s.zoom_bars = Obj("zoom"); Obj("z0", s.zoom_bars); Obj("z1", s.zoom_bars);
		s.headings = Obj("headings");
		s.plant_name = Obj("name"); s.plant_name.AddComponent<TextMesh>();
		s.instructions = Objs("tap plant", "tap bar");
		// Seven dialogue holders, of which only the fifth is voiced through a child.
		s.dialogues = Voices(7, 4, 4);
		s.plants = new GameObject[4];
		string[] names = { "peas", "wheat", "oat", "lemon" };
		for (int i = 0; i < 4; i++) {
			var p = s.plants[i] = Sprite(Tappable(names[i], -300 + 200 * i, 250, 80));
			Obj("label", p); Obj("bars", p);
		}
		s.bars = bars = Obj("bars", null, 0, -250); bars.SetActive(false);
		for (int i = 0; i < 8; i++) Sprite(Tappable(barNames[i], -350 + 100 * i, 0, 60, null, bars));
		Host.Seconds(3.1f);
		return s;
	}

	/// <summary>
	/// Taps plant p at screen (212 + 200p, 634) and waits 4.1 s. It then taps the listed bars and
	/// waits 2.1 s for the round to close.
	/// </summary>
	static void Round(int plant, params int[] taps) {
		Host.Click(212 + 200 * plant, 634);
		Host.Seconds(4.1f);
		foreach (int t in taps) Host.Click(162 + 100 * t, 134);
		Host.Seconds(2.1f);
	}

	[Fact]
	public void SortMarksEachPlantsRightBarsAndSendsThemWhenTheFourthPlantEnds() {
		var server = Online();
		var s = Sort(out var next, out var bars);
		// The asserted marks imply these right bars: peas 1, 2, 5, 7; wheat and oat 0, 3, 4, 6;
		// lemon 0, 3, 5, 7. Peas gets all four here and turns grey.
		Round(0, 1, 2, 5, 7);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Tint(s.plants[0]));
		// Wheat's round is done by hand to watch a wrong tap. Bar 1 turns black, and 1.1 s later
		// the right bar 0 shows green.
		Host.Click(412, 634);
		Host.Seconds(4.1f);
		Host.Click(262, 134);
		Host.Seconds(1.1f);
		Assert.Equal(new Color(0, 0, 0, 1), Tint(Kid(bars, 1)));
		Assert.Equal(new Color(0, 1, 0, 1), Tint(Kid(bars, 0)));
		// The four right bars follow, and 2.1 s later bar 1 is white again.
		Host.Click(162, 134);
		foreach (int t in new[] { 3, 4, 6 }) Host.Click(162 + 100 * t, 134);
		Host.Seconds(2.1f);
		Assert.Equal(new Color(1, 1, 1, 1), Tint(Kid(bars, 1)));
		// Oat is given peas' bars, scores 0, and the scene stays open until the fourth plant ends.
		Round(2, 1, 2, 5, 7);
		Assert.True(s.gameObject.activeSelf);
		Round(3, 0, 3, 5, 7);
		Assert.False(s.gameObject.activeSelf); Assert.True(next.activeSelf);
		var m = server.marks[("score_monocots.php", "7")];
		// Wheat's one wrong tap next to its four right ones leaves 3. Lemon matches only on bars 5
		// and 7, giving 2.
		Assert.Equal(new[] { "4", "3", "0", "2" }, new[] { m["q1"], m["q2"], m["q3"], m["q4"] });
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SortOfflineKeepsTheMarksForTheNextStartAndStillMovesOn() {
		var s = Sort(out var next, out _);
		// Every plant gets bars 0, 2, 4, 6. Peas matches only broad (1), wheat and oat match three
		// each (3), and lemon matches only bar 0 (1).
		for (int p = 0; p < 4; p++) Round(p, 0, 2, 4, 6);
		Assert.True(next.activeSelf);
		// With no server, the four marks are kept in prefs, Tm9 stays 0 and offline_level is set
		// to 1.
		Assert.Equal(new[] { 1, 3, 3, 1, 0 }, new[] { PlayerPrefs.GetInt("Tm9_marks1"), PlayerPrefs.GetInt("Tm9_marks2"), PlayerPrefs.GetInt("Tm9_marks3"), PlayerPrefs.GetInt("Tm9_marks4"), PlayerPrefs.GetInt("Tm9") });
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));
	}
	[Fact]
	public void IntroHandsOverThenEachPlantZoomsAndComesBackGreyedBeforeNext() {
		MainCamera();
		var s2 = Obj("scene2"); s2.SetActive(false);
		var s1 = Obj("scene1").AddComponent<scene1_script>();
		// Scene1, with two dialogues voiced through children, hands over to scene2 within 6.1 s.
		s1.dialogues = Voices(2, 0, 1); s1.next_scene = s2;
		var e = s2.AddComponent<scene2_script>();
		e.bg_screen = Objs("bg0", "bg1"); e.bg_screen[1].SetActive(false);
		Tappable("next", 400, -300, 50, null, e.bg_screen[1]);
		e.next_scene = Obj("scene3"); e.next_scene.SetActive(false);
		e.zoom_bars = Obj("zoom"); Obj("z0", e.zoom_bars); Obj("z1", e.zoom_bars);
		e.headings_bars = Objs("h0", "h1", "h2");
		for (int i = 0; i < 3; i++) Sprite(Obj("h", e.headings_bars[2]));
		e.plant_name = Obj("name"); var name = e.plant_name.AddComponent<TextMesh>();
		e.instructions = Objs("tap");
		e.dialogues = Voices(5, 4, 4);
		string[] names = { "rose", "mango", "wheat", "grass" };
		// Plant positions in world units. A tap adds (512, 384), so rose is tapped at (64, 368).
		float[] xs = { -448, 473, 1, -12 }, ys = { -16, -16, -368, 334 };
		e.plants = new GameObject[4];
		for (int i = 0; i < 4; i++) { var p = e.plants[i] = Sprite(Tappable(names[i], xs[i], ys[i], 60)); Obj("a", p); Obj("b", p); }
		Host.Seconds(6.1f);
		Assert.False(s1.gameObject.activeSelf); Assert.True(s2.activeSelf);
		// This early tap leaves the name empty; rose is tapped again inside the loop.
		Host.Click(64, 368);
		Host.Seconds(1.1f);
		Assert.Equal("", name.text);
		Host.Seconds(2);
		// For each plant, the tap shows its name within 1.1 s and hides the next plant. 3 s later
		// the plant is back at its place with z 1 and greyed. The next button's page stays hidden
		// until all four plants are seen.
		for (int i = 0; i < 4; i++) {
			Assert.False(e.bg_screen[1].activeSelf);
			Host.Click(xs[i] + 512, ys[i] + 384);
			Host.Seconds(1.1f);
			Assert.Equal(names[i], name.text.ToLower());
			Assert.False(e.plants[(i + 1) % 4].activeSelf);
			Host.Seconds(3);
			Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Tint(e.plants[i]));
			Assert.Equal(new Vector3(xs[i], ys[i], 1), e.plants[i].transform.localPosition);
		}
		// After the fourth plant, heading child 2 turns green.
		Assert.Equal(new Color(0, 1, 0, 1), Tint(Kid(e.headings_bars[2], 2)));
		Assert.True(e.bg_screen[1].activeSelf);
		// (912, 84) is the next button at world (400, −300).
		Host.Click(912, 84);
		Assert.False(s2.activeSelf); Assert.True(e.next_scene.activeSelf);
		Assert.Empty(Host.errors);
	}

	// ---- flowering plants ----
	[Fact]
	public void FloweringLessonVisitsEachPlantOnceThenAsksForTheAssessment() {
		MainCamera();
		var h = Obj("lesson").AddComponent<Generic_act_handler>();
		// The arrays are sized for four plants. Of the ten 2 s dialogues, only the first starts
		// shown.
		h.act_name = "plant"; h.indexer = new int[4]; h.fst_time = new bool[4];
		h.act_dailogues = new GameObject[10];
		for (int i = 0; i < 10; i++) { var d = h.act_dailogues[i] = Obj("dlg" + i); d.SetActive(i == 0); Sound(d, 2); }
		for (int i = 0; i < 3; i++) Obj("c", h.act_dailogues[1]);
		var o = h.act_objects = new GameObject[22];
		for (int i = 0; i < 22; i++) o[i] = Obj("obj" + i);
		o[1].AddComponent<Animator>().enabled = false; o[3].AddComponent<Animator>().enabled = false;
		string[] names = { "non_f1", "f2", "f1", "non_f2" };
		// Flowers 7–10 sit inside group 11 at world y 100, so flower i is tapped at (212 + 200i,
		// 484).
		for (int i = 0; i < 4; i++) o[7 + i] = Sprite(Tappable(names[i], -300 + 200 * i, 100, 80, null, o[11]));
		Obj("New Text", o[12]).SetActive(false);
		o[11].SetActive(false);
		o[16] = Tappable("Next", 400, -300); o[16].SetActive(false);
		o[19] = Tappable("Next_asses", 400, -200); o[19].SetActive(false);
		var sun = Tappable("sun2", 0, 300);
		// The sun is first tapped after 100 s, and its collider stays enabled afterwards.
		Host.Seconds(100);
		Host.Click(sun);
		Assert.True(sun.GetComponent<Collider2D>().enabled);
		Host.Seconds(10);
		// 10 s after the tap, o[20] and o[3] show and dialogue 2 is off. A second tap starts
		// o[3]'s Animator and hides o[20].
		Assert.True(o[20].activeSelf); Assert.True(o[3].activeSelf); Assert.False(h.act_dailogues[2].activeSelf);
		Host.Click(sun);
		Assert.True(o[3].GetComponent<Animator>().enabled); Assert.False(o[20].activeSelf);
		Host.Seconds(58.1f);
		// 58.1 s later the flower group shows.
		Assert.True(o[11].activeSelf); Assert.False(h.act_dailogues[4].activeSelf);
		// Flower 0 is tapped twice. Next stays hidden through every visit and shows only after all
		// four flowers are seen.
		foreach (int i in new[] { 0, 0, 1, 2, 3 }) {
			Assert.False(o[16].activeSelf);
			Host.Click(212 + 200 * i, 484);
			Assert.False(o[7 + (i + 1) % 4].activeSelf);
			Host.Seconds(4.1f);
			// Each flower plays its own dialogue: non_f1 5, f2 8, f1 7, non_f2 6.
			Assert.True(h.act_dailogues[5 + new[] { 0, 3, 2, 1 }[i]].activeSelf);
			// The New Text child of o[12] shows only on non_f1's visits, the repeat included.
			Assert.Equal(i == 0, Kid(o[12], 0).activeSelf);
			Host.Seconds(11);
			// 15.1 s after its tap, the flower is back at its place and tinted 0.65 grey.
			Assert.Equal(new Vector3(-300 + 200 * i, 100, 0), o[7 + i].transform.localPosition);
			Assert.Equal(new Color(0.65f, 0.65f, 0.65f), o[7 + i].GetComponent<SpriteRenderer>().color);
		}
		Assert.True(o[16].activeSelf);
		// Next at (912, 84) starts dialogue 9 and o[17]. After 28.1 s the dialogue is off, and
		// Next_asses at (912, 184) loads the Assesment scene.
		Host.Click(912, 84);
		Assert.True(h.act_dailogues[9].activeSelf); Assert.True(o[17].activeSelf); Assert.False(o[18].activeSelf);
		Host.Seconds(28.1f);
		Assert.False(h.act_dailogues[9].activeSelf);
		Host.Click(912, 184);
		Assert.Equal("Assesment", Host.LastLoaded);
		Assert.Empty(Host.errors);
	}

	// ---- seeds ----
	[Fact]
	public void SeedsOpenEachPlantsSeedAndPartsThenTheSummaryTurnsItsPage() {
		MainCamera();
		var first = Obj("first");
		var f = first.AddComponent<firstScreen>();
		f.currentScreen = first; f.monocotScreen = Obj("mono"); f.dicotScreen = Obj("dicot");
		// Maize sits at world (−200, 0), tapped at (312, 384); orange sits at (200, 0), tapped at
		// (712, 384).
		Tappable("MaizeMonocot", -200, 0, 80, null, first); Tappable("OrangeDicot", 200, 0, 80, null, first);
		var mono = f.monocotScreen; mono.SetActive(false);
		var m = mono.AddComponent<main_script_mono>();
		var leaf = Sprite(Obj("leaf", mono)); leaf.AddComponent<sorting_layer>();
		m.bg_screens = new[] { Obj("bg0", mono), Obj("bg1", mono) };
		m.zoom_bar = Obj("zoom", mono); for (int i = 0; i < 4; i++) Obj("z", m.zoom_bar);
		m.plants_screen1 = new[] { Tappable("left_plant", -300, 0, 80, null, mono), Tappable("right_plant", 200, 0, 80, null, mono) };
		m.left_plant_feature = Obj("lf", mono); m.right_plant_feature = Obj("rf", mono);
		m.details_of_seed = new[] { Obj("ls", mono), Obj("rs", mono) };
		m.seed_labels = new[] { Obj("ll", mono), Obj("rl", mono) };
		string[] parts = { "Seed Coat", "Plumule", "Radicle", "Cotyledon", "Embryo", "Endosperm" };
		for (int p = 0; p < 2; p++) {
			// Plant and seed colliders start disabled, yet later taps reach them, so the script
			// has to turn them on.
			m.plants_screen1[p].GetComponent<Collider2D>().enabled = false;
			var feature = p == 0 ? m.left_plant_feature : m.right_plant_feature;
			Obj("f0", feature); Obj("f1", feature);
			Tappable(p == 0 ? "seed_left_plant" : "seed_right_plant", 100 * p, -250, 80, null, feature).GetComponent<Collider2D>().enabled = false;
			// The left seed gets five parts (up to Embryo) and the right gets six (Endosperm too).
			// Each also gets a hidden extra child, and Embryo (child 4) gets a hidden child of its
			// own.
			int n = 5 + p;
			for (int i = 0; i < n; i++) Tappable(parts[i] + (p == 0 ? " left" : " right"), -400 + 120 * i, 200, 50, null, m.details_of_seed[p]).SetActive(false);
			Obj("extra", m.details_of_seed[p]).SetActive(false);
			Obj("e", Kid(m.details_of_seed[p], 4)).SetActive(false);
			// Each seed has two label rows, each holding one hidden text per part.
			for (int k = 0; k < 2; k++) { var l = Obj("l", m.seed_labels[p]); for (int i = 0; i < n; i++) Obj("t", l).SetActive(false); }
		}
		m.embryo_label = Objs("el", "er");
		m.dialogues = Voices(5, 0, 4);
		m.buttons = new[] { Tappable("back_button", 400, -300, 50, null, mono) }; m.buttons[0].SetActive(false);
		m.instructions = Objs("i0", "i1", "i2");
		m.next_scene = Obj("after"); m.next_scene.SetActive(false);
		m.plant_name = Obj("name").AddComponent<TextMesh>();
		Host.Frame();
		// The maize tap opens the monocot screen only.
		Host.Click(312, 384);
		Assert.False(first.activeSelf); Assert.True(mono.activeSelf); Assert.False(f.dicotScreen.activeSelf);
		Host.Seconds(6.2f);
		// 6.2 s later the leaf's sorting order reads 21.
		Assert.Equal(21, leaf.GetComponent<Renderer>().sortingOrder);
		// The left plant at world (−300, 0) is named Orange plant. The right plant hides and the
		// second background shows.
		Host.Click(212, 384);
		Assert.Equal("Orange plant", m.plant_name.text);
		Assert.False(m.plants_screen1[1].activeSelf); Assert.True(m.bg_screens[1].activeSelf);
		Host.Seconds(3.1f);
		// (512, 134) is the left seed at world (0, −250). Its first part shows at once while
		// Embryo stays hidden. 2.1 s later the extra child and the back button show.
		Host.Click(512, 134);
		Assert.True(Kid(m.details_of_seed[0], 0).activeSelf); Assert.False(Kid(m.details_of_seed[0], 4).activeSelf);
		Host.Seconds(2.1f);
		Assert.True(Kid(m.details_of_seed[0], 5).activeSelf); Assert.True(m.buttons[0].activeSelf);
		// (232, 584) is part 1 (Plumule) at world x −280, and it turns on label 1 in both rows.
		// Part 2 at (352, 584) moves the first row to label 2.
		Host.Click(232, 584);
		var heads = Kid(m.seed_labels[0], 0);
		Assert.True(Kid(heads, 1).activeSelf); Assert.True(Kid(Kid(m.seed_labels[0], 1), 1).activeSelf);
		Host.Click(352, 584);
		Assert.False(Kid(heads, 1).activeSelf); Assert.True(Kid(heads, 2).activeSelf);
		// Back returns to the first background and hides the seed details and labels. The finished
		// plant's collider stays off.
		Host.Click(912, 84);
		Assert.True(m.bg_screens[0].activeSelf); Assert.False(m.details_of_seed[0].activeSelf); Assert.False(Kid(heads, 2).activeSelf);
		Assert.False(m.plants_screen1[0].GetComponent<Collider2D>().enabled);
		// This tap now names the right plant Maize plant. Its seed, at world (100, −250), is
		// tapped at (612, 134).
		Host.Click(804, 331);
		Assert.Equal("Maize plant", m.plant_name.text);
		Host.Seconds(3.1f);
		Host.Click(612, 134);
		Host.Seconds(2.1f);
		Assert.True(Kid(m.details_of_seed[1], 6).activeSelf);
		// (712, 584) is part 5 (Endosperm) at world x 200.
		Host.Click(712, 584);
		Assert.True(Kid(Kid(m.seed_labels[1], 0), 5).activeSelf);
		// With both seeds done, back keeps mono up at first; 3.1 s later it hands over to the next
		// scene.
		Host.Click(912, 84);
		Assert.True(mono.activeSelf);
		Host.Seconds(3.1f);
		Assert.False(mono.activeSelf); Assert.True(m.next_scene.activeSelf);
		var after = m.next_scene;
		// ViewContent at (512, 84) swaps the afterMCQ object and the current screen for the
		// summary and its background.
		var g = after.AddComponent<goToSummary>();
		g.summary = Obj("summary"); g.afterMCQ = Obj("afterMCQ"); g.curretn = after; g.bgSCREEN = Obj("bg");
		Tappable("ViewContent", 0, -300, 60, null, g.afterMCQ);
		var sum = g.summary.AddComponent<summary_script>();
		sum.bg_screen = Objs("p0", "p1", "p2", "p3", "p4");
		Tappable("strip", 400, 0, 60, null, g.summary);
		Host.Frame();
		Assert.False(g.summary.activeSelf);
		Host.Click(512, 84);
		Assert.True(g.summary.activeSelf); Assert.False(after.activeSelf); Assert.False(g.afterMCQ.activeSelf); Assert.True(g.bgSCREEN.activeSelf);
		// The strip at (912, 384) hides summary page 1, and pages 2 and 4 show.
		Host.Click(912, 384);
		Assert.False(sum.bg_screen[1].activeSelf); Assert.True(sum.bg_screen[2].activeSelf); Assert.True(sum.bg_screen[4].activeSelf);
		Assert.Empty(Host.errors);
	}
	[Fact]
	public void TheOrangeOpensTheDicotScreen() {
		MainCamera();
		var first = Obj("first");
		var f = first.AddComponent<firstScreen>();
		f.currentScreen = first; f.monocotScreen = Obj("mono"); f.dicotScreen = Obj("dicot");
		Tappable("OrangeDicot", 200, 0, 80, null, first);
		Host.Frame();
		Assert.False(f.dicotScreen.activeSelf);
		// (712, 384) is the orange at world (200, 0). Only the dicot screen shows after the tap.
		Host.Click(712, 384);
		Assert.True(f.dicotScreen.activeSelf); Assert.False(f.monocotScreen.activeSelf); Assert.False(first.activeSelf);
	}
}
