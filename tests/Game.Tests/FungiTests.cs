/*
 * Checks the fungi lesson: the lunch-box screen and its camera shake, the drag sort of fungi and
 * algae, the mushroom's shade-and-sun reactions, and a three-question quiz. Marks live in static
 * fields of marks_calc_fungy. The sort starts at m = 6 and loses 0.5 per wrong drop, and each quiz
 * question's mark starts at 1. Drags are gated by hideMasterFungiDrag.activateClick and
 * Play_pause.pause_bool, and each builder wires its scene and runs one frame before the test taps.
 */
using UnityEngine;
using Xunit;

/// <summary>Lunch box, fungi and algae sort, mushroom shade and sun, fungi quiz.</summary>
public class FungiTests : World {
	/// <summary>
	/// Statics reset so each test starts with the full sort mark of 6, full question marks, and no
	/// drag gate or quiz step left open by an earlier test.
	/// </summary>
	public FungiTests() {
		Scene1.shakeMe = false; Scene1.afterMerge2 = null;
		hideMasterFungiDrag.activateClick = false; FungiAlgaeCol.NextActivate1 = false;
		marks_calc_fungy.m = 6; marks_calc_fungy.q2 = marks_calc_fungy.q3 = marks_calc_fungy.q4 = 1;
		MCQ11.nextMcq = Mcq22.TrueFalse = TF2.summary1 = false;
	}


	// ---- lunch box ----
	Scene1 LunchBox(out GameObject cam, out tiffenEvent lid) {
		cam = MainCamera();
		cam.AddComponent<CameraShake>();
		var s = Obj("scene1").AddComponent<Scene1>();
		// Five sounds are added in order. The test reads them by index from GetComponents, so a[1]
		// and a[3] depend on this order.
		foreach (var t in new[] { 2f, 3, 4, 3, 2 }) Sound(s.gameObject, t);
		// The closed and open boxes both sit at the centre, so the tap at screen (512, 384) lands
		// on them.
		s.CloseBox = Tappable("lunchbox2", 0, 0, 100);
		s.lunchBoxOpen = Tappable("lunchboxBig", 0, 0, 100);
		s.bread = Tappable("bread", 200, 0, 100);
		s.bg_last = Tappable("bg_last", -200, 0, 100);
		s.growfungi = Off("growfungi"); s.ManoMasterBread = Off("ManoMasterBread"); s.next = Off("next");
		s.bgCharacter = Obj("bgCharacter"); s.arrowsOff = Obj("arrows"); s.manoAfterMerge = Obj("mano");
		s.masterManoFungiBread = Obj("mmfb"); s.breadZoomOut = Obj("zoomOut"); s.masterLastDialogue = Obj("last");
		s.current = Obj("current");
		// tiffenEvent sits on the open lid and receives "PlayAnim" from the test in place of an
		// animation event.
		lid = s.lunchBoxOpen.AddComponent<tiffenEvent>();
		lid.manoPopUp = Obj("manoPopUp"); lid.masterPopUp = Obj("masterPopUp"); lid.clicked = Obj("clicked");
		Sound(lid.clicked, 1);
		Host.Frame();
		return s;
	}

	[Fact]
	public void LunchBoxTapsShakeTheCameraThenLeadThroughBreadAndMouldToTheNextScreen() {
		var s = LunchBox(out var cam, out var lid);
		var a = s.GetComponents<AudioSource>();
		var rest = cam.transform.position;
		Host.Click(512, 384);
		// The first centre tap hides the closed box, shows the merged character and plays a[1].
		// Within 0.5 s the camera has moved off its rest position.
		Assert.False(s.CloseBox.activeSelf); Assert.True(s.manoAfterMerge.activeSelf); Assert.True(a[1].isPlaying);
		Host.Seconds(0.5f);
		Assert.NotEqual(rest, cam.transform.position);
		lid.SendMessage("PlayAnim");
		Assert.True(lid.clicked.GetComponent<AudioSource>().isPlaying);
		Assert.True(lid.manoPopUp.activeSelf); Assert.True(lid.masterPopUp.activeSelf);
		Host.Seconds(1.1f);
		// The camera is back at rest 1.6 s after the tap.
		Assert.Equal(rest, cam.transform.position);
		Host.Seconds(1.5f);
		Host.Click(512, 384); // PlayAnim restarted the 3 s line
		Assert.False(s.bread.activeSelf);
		Host.Seconds(0.5f);
		// The tap that is 0.5 s later than the refused one shows the bread and the two characters,
		// and hides the open box. growfungi follows 2.5 s after that.
		Host.Click(512, 384);
		Assert.True(s.bread.activeSelf); Assert.True(s.ManoMasterBread.activeSelf); Assert.False(s.lunchBoxOpen.activeSelf);
		Assert.False(s.growfungi.activeSelf);
		Host.Seconds(2.5f);
		Assert.True(s.growfungi.activeSelf);
		// A bread tap before 1.5 s have passed changes nothing. The later one hides the bread,
		// shows bg_last and plays a[3].
		Host.Click(s.bread);
		Assert.True(s.bread.activeSelf);
		Host.Seconds(1.5f);
		Host.Click(s.bread);
		Assert.False(s.bread.activeSelf); Assert.True(s.bg_last.activeSelf); Assert.True(a[3].isPlaying);
		Host.Click(s.bg_last);
		Assert.True(s.current.activeSelf);
		Host.Seconds(3);
		// The first bg_last tap is refused. The one 3 s later swaps current for next, and the
		// camera ends at rest.
		Host.Click(s.bg_last);
		Assert.False(s.current.activeSelf); Assert.True(s.next.activeSelf);
		Assert.Equal(rest, cam.transform.position);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PausedLunchBoxIgnoresTheTapAndTheCameraStaysAtRest() {
		var s = LunchBox(out var cam, out _);
		Play_pause.pause_bool = true;
		Host.Click(512, 384);
		Host.Seconds(0.5f);
		Assert.True(s.CloseBox.activeSelf); Assert.False(Scene1.shakeMe);
		// With pause_bool set, the tap neither hides the box nor starts a shake, and the camera
		// keeps its start position (0, 0, -10).
		Assert.Equal(new Vector3(0, 0, -10), cam.transform.position);
	}

	// ---- sort (screen 1920x1080: world (x,y) is under screen (x+960, y+540)) ----
	AlgaeCollider Sort(out GameObject fungi, out hideMasterFungiDrag master) {
		Host.SetScreen(1920, 1080);
		MainCamera();
		Obj("marks").AddComponent<marks_calc_fungy>();
		foreach (var (n, x, y) in new[] { ("mushrooms", -398, 332), ("bread", 354, 332), ("orange", -358, -315),
				("GreenTree", -369, 22), ("PondWater", -3, 22), ("seawed", 376, -275) }) {
			// Each item is draggable and starts at its listed world position. A wrong or empty
			// drop slides it back to that position.
			var g = Tappable(n, x, y, 80);
			g.AddComponent<Rigidbody2D>(); g.AddComponent<Drag2>(); g.AddComponent<DragRelease>();
		}
		fungi = Tappable("fungiZone", -820, 0, 250);
		// Each zone has two sounds. Index 0 plays on a right drop and index 1 on a wrong drop.
		fungi.AddComponent<FungiAlgaeCol>(); Sound(fungi, 1); Sound(fungi, 1);
		var algae = Tappable("algaeZone", 800, 0, 250);
		var a = algae.AddComponent<AlgaeCollider>(); Sound(algae, 1); Sound(algae, 1);
		// next is added active, but the test sees it off until all six items are placed.
		a.current = Obj("sort"); a.next1 = Off("mushroomScreen"); a.next = Tappable("next", 0, -450, 100);
		master = Obj("masterAnim").AddComponent<hideMasterFungiDrag>();
		master.master = Obj("master"); master.current = Obj("dialogue"); master.next = Off("instructions");
		Host.Frame();
		return a;
	}

	static GameObject DragTo(string item, float x, float y) {
		var g = GameObject.Find(item);
		// Converts the item's world position to a screen point and drags from there to the target
		// world point. The 0.6 s wait lets the slide to the slot, or back home, finish.
		var p = Host.ScreenPoint(g.transform.position);
		Host.Drag(p.x, p.y, x + 960, y + 540);
		Host.Seconds(0.6f);
		return g;
	}

	static bool Playing(GameObject g, int i) { return g.GetComponents<AudioSource>()[i].isPlaying; }

	[Fact]
	public void SortLocksFungiAndAlgaeIntoTheirSlotsThenNextMovesOn() {
		var a = Sort(out var fungi, out var m);
		// hideMaster2 hides the master and the dialogue and shows the instructions. Until it
		// arrives, drags are refused.
		m.SendMessage("hideMaster2");
		Assert.False(m.master.activeSelf); Assert.False(m.current.activeSelf); Assert.True(m.next.activeSelf);
		// Each right drop locks the item into its own slot near the zone rather than where it was
		// dropped. For example, the mushrooms go to (-853, 197).
		Assert.Equal(new Vector3(-853, 197, 0), DragTo("mushrooms", -820, 0).transform.position);
		Assert.True(Playing(fungi, 0));
		Assert.Equal(new Vector3(-833, -41, 0), DragTo("bread", -820, 0).transform.position);
		Assert.Equal(new Vector3(-853, -293, 0), DragTo("orange", -820, 0).transform.position);
		Assert.Equal(new Vector3(793, 213, 0), DragTo("GreenTree", 800, 0).transform.position);
		Assert.True(Playing(a.gameObject, 0));
		Assert.Equal(new Vector3(786, -33, 0), DragTo("PondWater", 800, 0).transform.position);
		Assert.False(a.next.activeSelf);
		Assert.Equal(new Vector3(803, -286, 0), DragTo("seawed", 800, 0).transform.position);
		// Six right drops leave m at 6. next appears only after the sixth drop.
		Assert.Equal(6f, marks_calc_fungy.m);
		Assert.True(a.next.activeSelf);
		Host.Click(a.next);
		Assert.False(a.current.activeSelf); Assert.True(a.next1.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WrongZoneCostsHalfAMarkEachTimeAndReleasedItemsSlideHome() {
		var a = Sort(out var fungi, out var m);
		m.SendMessage("hideMaster2");
		var tree = DragTo("GreenTree", -820, 0);
		// The tree dropped on the fungi zone costs 0.5, bringing m from 6 to 5.5, plays the wrong
		// sound and slides back to (-369, 22). Dropping it there again costs another 0.5.
		Assert.Equal(5.5f, marks_calc_fungy.m); Assert.True(Playing(fungi, 1)); Assert.False(Playing(fungi, 0));
		Assert.Equal(new Vector3(-369, 22, 0), tree.transform.position);
		DragTo("GreenTree", -820, 0);
		Assert.Equal(5f, marks_calc_fungy.m);
		// A drop on empty space at world (0, -200) sends the mushrooms home with no penalty. The
		// bread dropped on the algae zone costs 0.5, bringing m to 4.5.
		Assert.Equal(new Vector3(-398, 332, 0), DragTo("mushrooms", 0, -200).transform.position);
		Assert.Equal(new Vector3(354, 332, 0), DragTo("bread", 800, 0).transform.position);
		Assert.Equal(4.5f, marks_calc_fungy.m); Assert.True(Playing(a.gameObject, 1));
		// A right drop after earlier mistakes still locks the item and takes nothing, so m stays
		// 4.5.
		Assert.Equal(new Vector3(793, 213, 0), DragTo("GreenTree", 800, 0).transform.position);
		Assert.Equal(4.5f, marks_calc_fungy.m);
	}

	[Fact]
	public void ItemsCannotBeDraggedBeforeTheMasterLeavesNorWhilePaused() {
		Sort(out _, out var m);
		// Before hideMaster2 the drag leaves the mushrooms where they are, and while paused it
		// does the same. m stays 6 in both cases.
		Assert.Equal(new Vector3(-398, 332, 0), DragTo("mushrooms", -820, 0).transform.position);
		m.SendMessage("hideMaster2");
		Play_pause.pause_bool = true;
		Assert.Equal(new Vector3(-398, 332, 0), DragTo("mushrooms", -820, 0).transform.position);
		Assert.Equal(6f, marks_calc_fungy.m);
	}

	// ---- mushroom shade and sun ----
	MushroomEffects Mushroom() {
		MainCamera();
		var e = Obj("mushroom").AddComponent<MushroomEffects>();
		// The 3 s narration plays from the start. In the first mushroom test, the Shade tap made
		// at once changes nothing, and the one after 3 s works.
		Sound(e.gameObject, 3).playOnAwake = true;
		e.semiHappy = Obj("semiHappy"); e.fullHappy = Obj("fullHappy"); e.semisad = Obj("semisad"); e.fullsad = Obj("fullsad");
		e.idle = Obj("idle"); e.sunrays1 = Obj("sunrays1"); e.sunrays2 = Obj("sunrays2");
		// The shades start well above the scene, at y 900 and y 1400.
		e.shade1 = Obj("shade1", null, 166, 900); e.shade2 = Obj("shade2", null, 45, 1400);
		e.masterkhan = Obj("masterkhan"); e.textForScreen = Obj("text"); e.mushroomscreen = Obj("mushroomscreen");
		e.current = Obj("current"); e.next = Off("next");
		Tappable("Shade", -300, 0, 100); Tappable("Sun", 300, 0, 100);
		e.nextButton = Tappable("next", 0, -300, 100);
		e.assessmentscreen = Tappable("assessmentscreen", 0, 200, 100);
		Host.Frame();
		return e;
	}

	[Fact]
	public void ShadeTwiceThenSunTwiceChangeTheMushroomAndNextLeadsOn() {
		var e = Mushroom();
		GameObject shade = GameObject.Find("Shade"), sun = GameObject.Find("Sun");
		Host.Click(shade);
		Assert.True(e.idle.activeSelf); Assert.False(e.semiHappy.activeSelf);
		Host.Seconds(3);
		Host.Click(shade);
		Assert.True(e.semiHappy.activeSelf); Assert.False(e.idle.activeSelf);
		Assert.False(e.masterkhan.activeSelf); Assert.False(e.textForScreen.activeSelf);
		Host.Seconds(1.5f);
		// On the first working Shade tap, shade1 moves down to y 150 within 1.5 s. On the second,
		// the mushroom becomes fully happy, the Shade collider goes off and shade2 comes to (45,
		// 19).
		Assert.Equal(new Vector3(166, 150, 0), e.shade1.transform.position);
		Host.Click(shade);
		Assert.True(e.fullHappy.activeSelf); Assert.False(e.semiHappy.activeSelf);
		Assert.False(shade.GetComponent<Collider2D>().enabled); Assert.False(e.nextButton.activeSelf);
		Host.Seconds(2);
		Assert.Equal(new Vector3(45, 19, 0), e.shade2.transform.position);
		Host.Click(sun);
		Assert.True(e.semisad.activeSelf); Assert.False(e.fullHappy.activeSelf);
		Assert.True(e.sunrays1.activeSelf); Assert.False(e.sunrays2.activeSelf);
		Host.Seconds(1);
		// The first Sun tap lifts the shades back up, to y 991 and y 1500, and within 1 s shows
		// the next button.
		Assert.Equal(new Vector3(166, 991, 0), e.shade1.transform.position);
		Assert.Equal(new Vector3(45, 1500, 0), e.shade2.transform.position);
		Assert.True(e.nextButton.activeSelf);
		Host.Click(sun);
		// The second Sun tap makes the mushroom fully sad and turns off Sun. Next then leads to
		// the assessment screen, and tapping that screen moves to next.
		Assert.True(e.fullsad.activeSelf); Assert.False(e.semisad.activeSelf); Assert.True(e.sunrays2.activeSelf);
		Assert.False(sun.GetComponent<Collider2D>().enabled);
		Host.Click(e.nextButton);
		Assert.True(e.assessmentscreen.activeSelf); Assert.False(e.mushroomscreen.activeSelf);
		Host.Click(e.assessmentscreen);
		Assert.False(e.current.activeSelf); Assert.True(e.next.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SunBetweenShadeTapsStartsTheShadeOverAtItsFirstStage() {
		var e = Mushroom();
		var shade = GameObject.Find("Shade");
		Host.Seconds(3);
		Host.Click(shade);
		// A Sun tap after one Shade tap starts the shade over. The next Shade tap gives semiHappy
		// again, not fullHappy, and leaves Shade tappable.
		Host.Click(GameObject.Find("Sun"));
		Host.Click(shade);
		Assert.True(e.semiHappy.activeSelf); Assert.False(e.fullHappy.activeSelf); Assert.False(e.semisad.activeSelf);
		Assert.False(e.sunrays1.activeSelf); Assert.True(shade.GetComponent<Collider2D>().enabled);
	}

	// ---- fungi quiz ----
	McqController2 Quiz(out MCQ11 q1, out Mcq22 q2, out TF2 tf) {
		MainCamera();
		var c = Obj("quiz").AddComponent<McqController2>();
		// The 2 s narration plays from the start and is followed by two short sounds. The test
		// checks those through the static yesSound and noSound.
		Sound(c.gameObject, 2).playOnAwake = true; Sound(c.gameObject, 1); Sound(c.gameObject, 1);
		// One right popup and one wrong popup are shared by all three questions.
		GameObject right = Obj("rightPopup"), wrong = Obj("wrongPopup");
		c.firstMcq = Obj("mcq1"); c.SecondMcq = Obj("mcq2"); c.TFOBJ = Obj("tf");
		Options(c.firstMcq, "L3", "L4", "L5", "L6");
		Options(c.SecondMcq, "M2L2", "M2L3", "M2L4", "M2L5");
		Options(c.TFOBJ, "Opt1", "Opt2", "Opt3", "Opt4");
		q1 = c.firstMcq.AddComponent<MCQ11>();
		q1.popup1 = right; q1.popup2 = wrong; q1.explanation1 = Obj("exp1"); q1.explanation1wrong = Obj("exp1wrong");
		q1.CorrectAnswer = Obj("answer1").AddComponent<TextMesh>();
		q2 = c.SecondMcq.AddComponent<Mcq22>();
		q2.popup1 = right; q2.popup2 = wrong; q2.exp2 = Obj("exp2"); q2.exp2wrong = Obj("exp2wrong");
		q2.CorrectAnswer = Obj("answer2").AddComponent<TextMesh>();
		tf = c.TFOBJ.AddComponent<TF2>();
		tf.popup1 = right; tf.popup2 = wrong; tf.exp3 = Obj("exp3"); tf.exp3wrong = Obj("exp3wrong");
		tf.CorrectAnswer = Obj("answer3").AddComponent<TextMesh>();
		tf.tf = c.TFOBJ; tf.endScreens = Off("endScreens"); tf.bgSCREEN = Obj("bg");
		Obj("marks").AddComponent<marks_calc_fungy>();
		Host.Frame();
		return c;
	}

	static void Options(GameObject q, params string[] names) {
		// Options sit at world x -300, -100, 100 and 300, at y -100.
		for (int i = 0; i < 4; i++) Tappable(names[i], -300 + 200 * i, -100, 100, null, q);
	}

	static void Tap(string option, float thenWait) { Host.Click(GameObject.Find(option)); Host.Seconds(thenWait); }

	/// <summary>
	/// Returns the marks for the first, second and third questions, which are stored in q2, q3 and
	/// q4.
	/// </summary>
	static (float, float, float) Marks() { return (marks_calc_fungy.q2, marks_calc_fungy.q3, marks_calc_fungy.q4); }

	[Fact]
	public void QuizAllRightFirstTimeKeepsFullMarksAndEndsOnTheSummary() {
		var server = Online();
		PlayerPrefs.SetString("std_id", "7");
		var c = Quiz(out var q1, out var q2, out var tf);
		Host.Seconds(2);
		Tap("L5", 0);
		Assert.True(McqController2.yesSound.isPlaying); Assert.True(q1.explanation1.activeSelf);
		Host.Seconds(1);
		// One second after a right answer, the shared popup has moved to (-796, -300).
		Assert.Equal(new Vector3(-796, -300, 0), q1.popup1.transform.position);
		Host.Seconds(7.1f);
		// The next question comes 8.1 s after a right answer, and the explanation is hidden again.
		Assert.False(c.firstMcq.activeSelf); Assert.True(c.SecondMcq.activeSelf); Assert.False(q1.explanation1.activeSelf);
		Tap("M2L4", 8.1f);
		Assert.False(c.SecondMcq.activeSelf); Assert.True(c.TFOBJ.activeSelf); Assert.False(q2.exp2.activeSelf);
		Tap("Opt2", 4);
		// After the right true/false answer, the explanation and the blue correct answer are up 4
		// s later, and the end screens appear 4 s after that.
		Assert.True(tf.exp3.activeSelf); Assert.Equal(Color.blue, tf.CorrectAnswer.color);
		Host.Seconds(4);
		Assert.True(tf.endScreens.activeSelf); Assert.False(c.TFOBJ.activeSelf);
		Assert.False(tf.bgSCREEN.activeSelf); Assert.False(tf.exp3.activeSelf);
		Assert.Equal((1f, 1f, 1f), Marks());
		// The three marks are sent to score_coa.php for std_id "7" under q3, q4 and q5, and "Taa"
		// is saved as 1.
		var sent = server.marks[("score_coa.php", "7")];
		Assert.Equal(("1", "1", "1"), (sent["q3"], sent["q4"], sent["q5"]));
		Assert.Equal(1, PlayerPrefs.GetInt("Taa"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OneMistakeTakesHalfOfThatQuestionsOwnMark() {
		var c = Quiz(out _, out _, out var tf);
		Tap("L4", 2); // during the narration
		// A tap during the 2 s narration counts for nothing: the mark stays 1 and no sound plays.
		Assert.Equal(1f, marks_calc_fungy.q2); Assert.False(McqController2.noSound.isPlaying);
		Tap("L4", 0);
		Assert.True(McqController2.noSound.isPlaying);
		Host.Seconds(2);
		Tap("L3", 2); // taps are held off for 8 s
		// The first wrong pick halves the mark to 0.5. The popup goes off screen to (-798, -1405).
		Assert.Equal(0.5f, marks_calc_fungy.q2);
		Assert.Equal(new Vector3(-798, -1405, 0), tf.popup2.transform.position);
		Host.Seconds(4);
		Tap("L5", 8.1f);
		Tap("M2L3", 8);
		// One wrong pick on each question leaves (0.5, 0.5, 0.5), and the run still reaches the
		// end screens.
		Assert.Equal((0.5f, 0.5f, 1f), Marks());
		Tap("M2L4", 8.1f);
		Tap("Opt1", 8);
		Tap("Opt2", 8.1f);
		Assert.Equal((0.5f, 0.5f, 0.5f), Marks());
		Assert.True(tf.endScreens.activeSelf);
	}

	[Fact]
	public void TwoMistakesShowTheAnswerAndMoveOnWithNoMark() {
		var c = Quiz(out var q1, out var q2, out var tf);
		Host.Seconds(2);
		Tap("L4", 8);
		Tap("L6", 4);
		// A second wrong pick shows the correct answer in blue at font size 50 with the
		// wrong-answer explanation. The next question follows 4.1 s later.
		Assert.Equal(Color.blue, q1.CorrectAnswer.color); Assert.Equal(50, q1.CorrectAnswer.fontSize);
		Assert.True(q1.explanation1wrong.activeSelf);
		Host.Seconds(4.1f);
		Assert.True(c.SecondMcq.activeSelf);
		Tap("M2L2", 8);
		Tap("M2L5", 4);
		Assert.True(q2.exp2wrong.activeSelf); Assert.Equal(Color.blue, q2.CorrectAnswer.color);
		Host.Seconds(4.1f);
		Assert.True(c.TFOBJ.activeSelf);
		Tap("Opt1", 8);
		Tap("Opt4", 4);
		Assert.Equal(Color.blue, tf.CorrectAnswer.color);
		Host.Seconds(1.5f);
		Tap("Opt3", 2.5f); // the answer is shown: a further pick takes nothing
		Assert.True(tf.endScreens.activeSelf); Assert.False(c.TFOBJ.activeSelf);
		Assert.Equal((0f, 0f, 0f), Marks());
		// This run has no Online() server. It ends with "Taa" at 0 and "offline_level" at 1.
		Assert.Equal(0, PlayerPrefs.GetInt("Taa", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("offline_level"));
	}
}
