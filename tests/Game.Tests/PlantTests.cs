using UnityEngine;
using Xunit;

/// <summary>J26 flowering plants, J27 living or non-living, J28 seeds, J29 plants explore and sort.</summary>
public class PlantTests : World {
	public PlantTests() {
		Assesment.b_score = 32; Assesment.act_complete = false; breng_assessment.click = false;
		PlayerPrefs.SetString("std_id", "7");
	}

	static GameObject Kid(GameObject g, int i) { return g.transform.GetChild(i).gameObject; }
	static Color Tint(GameObject g) { return g.GetComponent<Renderer>().material.color; }
	static GameObject Sprite(GameObject g) { g.AddComponent<SpriteRenderer>(); return g; }

	/// <summary>Dialogue holders under one parent, each voiced for 2 s on itself or (from, to) on its first child.</summary>
	static GameObject Voices(int n, int from, int to) {
		var p = Obj("dialogues");
		for (int i = 0; i < n; i++) {
			var d = Obj("d" + i, p); d.SetActive(false);
			Sound(i >= from && i <= to ? Obj("voice", d) : d, 2);
		}
		return p;
	}

	// ---- J27 ----
	Assesment LivingQuiz(out TextMesh verdict, params string[] steps) {
		MainCamera();
		var text = Obj("verdict"); verdict = text.AddComponent<TextMesh>();
		var voice = Obj("voice"); Sound(voice, 1);
		var a = Obj("assess").AddComponent<Assesment>();
		a.a1 = new GameObject[steps.Length];
		for (int s = 0; s < steps.Length; s++) {
			var step = a.a1[s] = Obj(steps[s]);
			step.SetActive(s == 0);
			if (!steps[s].EndsWith("living")) continue;
			var b = step.AddComponent<breng_assessment>();
			b.object_name = steps[s]; b.text_liv = text; b.audio_surce = voice;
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

	static void Answer(int row, bool yes) {
		Host.Click(yes ? 412 : 612, 684 - 60 * row);
		if (!yes) Host.Seconds(1.1f);
	}

	[Fact]
	public void LivingQuizCostsAPointPerWrongAnswerAndSendsTheMarkOutOfTen() {
		var server = Online();
		Obj("marks").AddComponent<Marks_upload>();
		var a = LivingQuiz(out var verdict, "living", "nliving", "finish", "s3", "s4", "title");
		Host.Seconds(17);
		Answer(0, true);
		Assert.False(Kid(Kid(a.a1[0], 0), 2).activeSelf);
		Host.Seconds(1.5f);
		Answer(0, false);
		var row0 = Kid(a.a1[0], 0);
		Assert.True(Kid(row0, 3).activeSelf); Assert.True(Kid(row0, 2).activeSelf);
		Answer(0, true);
		for (int q = 1; q < 7; q++) Answer(q, true);
		Assert.Equal("", verdict.text);
		Answer(7, true);
		Host.Frame();
		Assert.Equal("Living Thing", verdict.text);
		Host.Seconds(5.1f);
		Assert.False(a.a1[0].activeSelf); Assert.True(a.a1[1].activeSelf);
		Assert.Equal("", verdict.text);
		for (int q = 0; q < 8; q++) Answer(q, q != 4);
		Host.Frame();
		Assert.Equal("Non-Living Thing", verdict.text);
		Host.Seconds(5.1f);
		Assert.True(a.a1[2].activeSelf); Assert.False(a.a1[1].activeSelf);
		Assert.Equal(30f / 32 * 10, Assesment.b_score);
		Host.Frames(2);
		Assert.Equal("9.375", server.marks[("score_breng.php", "7")]["q1"]);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AVerdictOnTheLastStepDoesNotReadPastTheSteps() {
		var a = LivingQuiz(out _, "living");
		Host.Seconds(18.1f);
		for (int q = 0; q < 8; q++) Answer(q, true);
		Host.Seconds(5.2f);
		Assert.Empty(Host.errors);
		Assert.True(a.a1[0].activeSelf);
		Assert.Equal(32, Assesment.b_score);
	}

	// ---- J29 ----
	static readonly string[] barNames = { "no_of_petals 3", "no_of_petals 4&5", "broad", "narrow", "parallel", "Network", "Monocot", "Dicot" };

	scene3_script Sort(out GameObject next, out GameObject bars) {
		MainCamera();
		var s = Obj("scene3").AddComponent<scene3_script>();
		s.current = s.gameObject;
		s.next_scene = next = Obj("scene4"); next.SetActive(false);
		s.bg_screen = Obj("bg"); s.zoom_bars = Obj("zoom"); Obj("z0", s.zoom_bars); Obj("z1", s.zoom_bars);
		s.headings = Obj("headings");
		s.plant_name = Obj("name"); s.plant_name.AddComponent<TextMesh>();
		s.instructions = Objs("tap plant", "tap bar");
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
		Round(0, 1, 2, 5, 7);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), Tint(s.plants[0]));
		Host.Click(412, 634);
		Host.Seconds(4.1f);
		Host.Click(262, 134);
		Host.Seconds(1.1f);
		Assert.Equal(new Color(0, 0, 0, 1), Tint(Kid(bars, 1)));
		Assert.Equal(new Color(0, 1, 0, 1), Tint(Kid(bars, 0)));
		Host.Click(162, 134);
		foreach (int t in new[] { 3, 4, 6 }) Host.Click(162 + 100 * t, 134);
		Host.Seconds(2.1f);
		Assert.Equal(new Color(1, 1, 1, 1), Tint(Kid(bars, 1)));
		Round(2, 1, 2, 5, 7);
		Assert.True(s.gameObject.activeSelf);
		Round(3, 0, 3, 5, 7);
		Assert.False(s.gameObject.activeSelf); Assert.True(next.activeSelf);
		var m = server.marks[("score_monocots.php", "7")];
		Assert.Equal(new[] { "4", "3", "0", "2" }, new[] { m["q1"], m["q2"], m["q3"], m["q4"] });
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SortOfflineKeepsTheMarksForTheNextStartAndStillMovesOn() {
		var s = Sort(out var next, out _);
		for (int p = 0; p < 4; p++) Round(p, 0, 2, 4, 6);
		Assert.True(next.activeSelf);
		Assert.Equal(new[] { 1, 3, 3, 1, 0 }, new[] { PlayerPrefs.GetInt("Tm9_marks1"), PlayerPrefs.GetInt("Tm9_marks2"), PlayerPrefs.GetInt("Tm9_marks3"), PlayerPrefs.GetInt("Tm9_marks4"), PlayerPrefs.GetInt("Tm9") });
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));
	}
}
