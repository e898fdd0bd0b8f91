/*
 * Drives the algae lesson, the five-task algae assessment, the bacteria lesson and the topic quiz
 * rounds through the World scene helpers and the Host clock, then checks the objects, statics,
 * PlayerPrefs and uploads each scene leaves behind. Each builder creates plain game objects,
 * attaches the component under test and keeps the pieces in fields, so a fact can click, drag,
 * send animation events and step time by set seconds. Clicks and drags use screen pixels, where
 * world (0, 0) sits at (512, 384), half of the stub screen's 1024 by 768. The constructor resets
 * the shared statics first, so each fact starts from the same state whatever ran before it.
 */
using UnityEngine;
using Xunit;

/// <summary>Algae lesson, algae assessment, bacteria lesson, topic quiz rounds.</summary>
public class AlgaeBacteriaTests : World {
	public AlgaeBacteriaTests() {
		MainCamera();
		// These statics outlive a single fact in the test process, so each one a scene reads or a
		// fact checks is put back to its starting value here; click_on, Q_no and start_bool start
		// at true, 1 and true, so the round-end fact can see start_bool turn false.
		Spaceship.spaceship_states = 0; algae_activity.glass_filled = false;
		Animation_Algae.anim_stop = Animation_Algae.local_anim_stop = false;
		Alg_Assess.shade_counter = Alg_Assess.light_counter = 0;
		Assessment_controller.count_c = Assessment_controller.mistakes_count = 0;
		Assessment_controller.all_assessment_complete = false;
		// A fresh six-slot array for the assessment marks; the mcq facts read question n at index
		// n + 2.
		Assessment_controller.Algae_assess_marks = new float[6];
		Al_Object_drag.score = Al_Object_drag.as2score = 0;
		MSCQs_processing.click_on = true; MSCQs_processing.Q_no = 1;
		// The drag pieces move only once the fungi topic's popup has allowed dragging (a static).
		hideMasterFungiDrag.activateClick = true;
		On_mosue_up.back = Bacteria_activity.back = false;
		// One slot per activity; the true/false round expects slot 1 set at its end, and the ch2
		// round expects it left false.
		Marks_upload.activity_done = new bool[5];
		Chapter2status.topic1 = Chapter2status.topic3 = Chapter2status.topic4 = false; Data_passing.start_bool = true;
	}

	static GameObject Sprite(string name, GameObject parent = null) { var g = Obj(name, parent); g.AddComponent<SpriteRenderer>(); return g; }
	/// <summary>
	/// Starts at the object's current screen point and ends at a world target measured from the
	/// centre: adding 512 and 384 turns world (300, -200) into screen (812, 184).
	/// </summary>
	static void DragTo(GameObject g, float x, float y) { var p = Host.ScreenPoint(g.transform.position); Host.Drag(p.x, p.y, x + 512, y + 384); }

	// ---- algae lesson ----
	GameObject[] alg; GameObject ins, nxt; AudioSource[] dlg;

	/// <summary>
	/// alg holds icon, glass, filled glass, sun and two plain sprites; active decides whether the
	/// lesson shows at once or waits for the rocket intro to show it.
	/// </summary>
	GameObject Lesson(bool active) {
		var lesson = Obj("lesson"); lesson.SetActive(active);
		// Icon and sun start with their colliders off; the next fact shows that a tap on the icon
		// five seconds after event 1 does nothing.
		var icon = Tappable("icon", -200, 0, 50, "glass_icon"); icon.GetComponent<Collider2D>().enabled = false;
		var glass = Tappable("glass", 0, 0); glass.SetActive(false);
		var sun = Tappable("sun", 200, 200, 50, "sun"); sun.GetComponent<Collider2D>().enabled = false;
		alg = new[] { icon, glass, Obj("glass2"), sun, Obj("a4"), Obj("a5") };
		foreach (var g in alg) g.AddComponent<SpriteRenderer>();
		alg[2].SetActive(false);
		var d = Obj("dialogues"); dlg = new[] { Sound(d, 5), Sound(d, 3), Sound(d, 2), Sound(d, 3) };
		ins = Obj("ins"); ins.AddComponent<TextMesh>(); ins.SetActive(false);
		nxt = Obj("next"); nxt.SetActive(false);
		var a = lesson.AddComponent<algae_activity>();
		a.algae_objects = alg; a.current_next = new[] { lesson, nxt }; a.glass_fill = new[] { new Sprite(), new Sprite() };
		a.g_dialogues = d; a.ins_text = ins; a.mascot = Objs("m0", "m1", "m2");
		foreach (var m in a.mascot) m.AddComponent<Animator>();
		Obj("anim").AddComponent<Animation_Algae>();
		return lesson;
	}

	/// <summary>
	/// Sends animation_state to the anim object with only intParameter set, the way an animation
	/// event carries a number.
	/// </summary>
	static void AnimEvent(int n) { GameObject.Find("anim").SendMessage("animation_state", new AnimationEvent { intParameter = n }); }

	[Fact]
	public void RocketIntroHandsOverAndTheLessonRunsFromGlassToSun() {
		// The lesson starts hidden, so the intro must show it: at 16.5 s only the ship is up, and
		// by 17.5 s the lesson shows while spaceship and ship are hidden.
		var lesson = Lesson(false);
		dlg[2].clip = Clip(5);
		var chip = Obj("ship"); chip.SetActive(false);
		chip.AddComponent<Animator>(); chip.AddComponent<SpriteRenderer>(); Sound(chip, 2); Sound(chip, 1);
		var s = Obj("spaceship").AddComponent<Spaceship>();
		s.act_alg = lesson; s.spacechip = chip; s.rays = Obj("rays"); s.mascot = Objs("s0", "s1", "s2", "s3", "s4");
		s.mascot[0].AddComponent<Animator>();
		Host.Seconds(16.5f);
		Assert.True(chip.activeSelf); Assert.False(lesson.activeSelf);
		Host.Seconds(1);
		Assert.True(lesson.activeSelf); Assert.False(s.gameObject.activeSelf); Assert.False(chip.activeSelf);
		// Event 1 starts the lesson; nine seconds later the instruction text is up and the icon
		// takes a tap.
		AnimEvent(1);
		Host.Seconds(9);
		Assert.True(ins.activeSelf);
		Host.Click(alg[0]);
		Assert.False(alg[0].activeSelf); Assert.True(alg[1].activeSelf);
		// Tapping the glass plays the second dialogue and turns its collider off; 10.5 s later the
		// filled glass has replaced it at (160, 130, 0).
		Host.Click(alg[1]);
		Assert.True(dlg[1].isPlaying); Assert.False(alg[1].GetComponent<Collider2D>().enabled);
		Host.Seconds(10.5f);
		Assert.True(alg[2].activeSelf); Assert.False(alg[1].activeSelf);
		Assert.Equal(new Vector3(160, 130, 0), alg[2].transform.position);
		Host.Seconds(11); // the sun's 5 s dialogue started once at 24 s, not again on each frame to 27 s
		Assert.False(dlg[2].isPlaying);
		Host.Seconds(7);
		Assert.Equal("Tap on sun", ins.GetComponent<TextMesh>().text);
		Host.Click(alg[3]);
		// The expected colour uses 0 to 255 channel values, which Color keeps as given, so it
		// matches only a colour set with those same raw numbers.
		Assert.Equal(new Color(255, 255, 0, 255), alg[5].GetComponent<SpriteRenderer>().color);
		Assert.True(dlg[3].isPlaying);
		Host.Seconds(17.1f);
		Assert.True(nxt.activeSelf); Assert.False(lesson.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void OnlyEventOneStartsTheLessonAndTheGlassWaitsForTheDialogue() {
		Lesson(true);
		// A 12 s first dialogue: a tap 5 s after event 1 leaves the icon in place, and a tap at 12
		// s opens the glass.
		dlg[0].clip = Clip(12);
		Host.Frame();
		// Event 2 must not start the lesson: five seconds on, the instruction text is still
		// hidden.
		AnimEvent(2);
		Host.Seconds(5);
		Assert.False(ins.activeSelf);
		AnimEvent(1);
		Host.Seconds(5);
		Host.Click(alg[0]);
		Assert.True(alg[0].activeSelf); Assert.False(alg[1].activeSelf);
		Host.Seconds(7);
		Host.Click(alg[0]);
		Assert.True(alg[1].activeSelf);
	}

	[Fact]
	public void AGlassFilledBeforeTheTimerWindowStillLeadsOn() {
		Lesson(true);
		Host.Frame();
		AnimEvent(1);
		// Icon and glass are tapped right after the 5.2 s wait, yet the filled glass still shows
		// within the next 12 s.
		Host.Seconds(5.2f);
		Host.Click(alg[0]);
		Host.Click(alg[1]);
		Host.Seconds(12);
		Assert.True(alg[2].activeSelf); Assert.False(alg[1].activeSelf);
	}

	// ---- algae assessment ----
	GameObject[] cols, res, mq; GameObject piece;

	GameObject LightShade(GameObject next) {
		var root = Obj("lightshade");
		var o = new GameObject[12];
		// Index 3 is the shade button at world (-100, -300) and index 4 the light button at (100,
		// -300), screen (412, 84) and (612, 84); both colliders start off.
		for (int i = 0; i < 12; i++) o[i] = i == 3 ? Tappable("shade", -100, -300, 50, "shade", root) : i == 4 ? Tappable("light", 100, -300, 50, "light", root) : Sprite("o" + i, root);
		Sound(o[3], 1); Sound(o[4], 1);
		o[3].GetComponent<Collider2D>().enabled = o[4].GetComponent<Collider2D>().enabled = false;
		o[10].AddComponent<Animator>(); o[11].AddComponent<Animator>();
		Sound(o[10], 1); Sound(o[10], 4);
		var text = Obj("inst", root); Obj("t", text).AddComponent<TextMesh>();
		var a = root.AddComponent<Alg_Assess>();
		a.assess_obj = o; a.sprite_lists = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		a.inst_text = text; a.next_assess = next; a.current_assess = root;
		return root;
	}

	GameObject Colours(GameObject next) {
		var root = Obj("colours");
		Tappable("target", 300, -200, 100, "green", root);
		var stars = Obj("stars", root).AddComponent<ParticleSystem>();
		cols = new GameObject[8];
		// Only the last colour sprite starts shown; the target is tagged green, and each piece
		// under pieces (world 500, 300) carries its colour in item plus the same stars and next
		// and current task.
		for (int i = 0; i < 8; i++) { cols[i] = Sprite("c" + i, root); cols[i].SetActive(i == 7); }
		cols[0].AddComponent<AudioSource>();
		var set = Obj("pieces", root, 500, 300);
		foreach (var item in new[] { "green", "purple", "black", "blue" }) {
			var p = Tappable(item, 0, 0, 60, null, set);
			p.AddComponent<SpriteRenderer>(); Sound(p, 1); p.AddComponent<Drag2>();
			var d = p.AddComponent<Al_Object_drag>();
			d.item = item; d.algae_colors = cols; d.stars = stars; d.next_assess = next; d.current_assess = root;
		}
		return root;
	}

	GameObject Pond(GameObject next) {
		var root = Obj("pondtask");
		var pond = Tappable("pond", 300, -200, 100, "pond", root);
		// The pond collider is a trigger, and the algae piece carries a Rigidbody2D and oncoll,
		// which holds the stars and the next and current tasks.
		pond.GetComponent<Collider2D>().isTrigger = true; Sound(pond, 1);
		piece = Tappable("algae", 0, 0, 60, null, root);
		piece.AddComponent<Rigidbody2D>(); Sound(piece, 1); Sound(piece, 1); piece.AddComponent<Drag2>();
		piece.AddComponent<Al_Object_drag>().item = "algae";
		var c = piece.AddComponent<oncoll>();
		c.stars = Obj("stars2", root).AddComponent<ParticleSystem>(); c.next_assess = next; c.current_assess = root;
		return root;
	}

	GameObject Picture(GameObject next) {
		var root = Obj("picture");
		res = new GameObject[8];
		// res holds seven plain objects and, at index 7, the wrong picture; both pictures share
		// one setup with the left one as the right answer, screen (412, 384) against (612, 384),
		// colliders starting off.
		for (int i = 0; i < 7; i++) res[i] = Obj("r" + i, root);
		var right = Tappable("pic_pond", -100, 0, 80, "pond", root);
		res[7] = Tappable("pic_other", 100, 0, 80, "in1", root);
		var stars = Obj("stars3", root).AddComponent<ParticleSystem>();
		foreach (var pic in new[] { right, res[7] }) {
			pic.GetComponent<Collider2D>().enabled = false;
			var m = pic.AddComponent<MSCQs_processing>();
			m.res = res; m.stars = stars; m.mcqs1 = res[1]; m.corect_ans = right; m.next_assess = next; m.current_assess = root;
		}
		return root;
	}

	GameObject Mcqs(GameObject next) {
		var root = Obj("mcqs");
		mq = new GameObject[4];
		// Question n is mcqs[n]; entry 0 holds no options.
		for (int i = 0; i < 4; i++) {
			mq[i] = Obj("mq" + i, root); mq[i].SetActive(i == 1);
			if (i > 0) { Tappable("right", -100, -250, 60, "correct", mq[i]); Tappable("wrong", 100, -250, 60, "incorrect", mq[i]); }
		}
		var s = root.AddComponent<scqs_proc2>();
		// Fifteen talk bubbles; the mcq fact expects bubble 3 hidden once question 1 is gone.
		s.mcqs = mq; s.talk_bubels = new GameObject[15];
		for (int i = 0; i < 15; i++) s.talk_bubels[i] = Obj("b" + i, root);
		s.corect_ans1 = mq[1]; s.corect_ans2 = mq[2]; s.corect_ans3 = mq[3];
		foreach (var q in mq) q.AddComponent<TextMesh>();
		s.stars = Obj("stars4", root).AddComponent<ParticleSystem>(); s.next_assess = next; s.current_assess = root;
		return root;
	}

	static GameObject End() { var g = Obj("end"); g.SetActive(false); return g; }
	static float[] Marks { get { return Assessment_controller.Algae_assess_marks; } }

	[Fact]
	public void AlgaeAssessmentRunsItsFiveTasksAndRecordsFullMarks() {
		Data_passing.topic = 0;
		// The marks array is cleared here, and the run must still end with six full marks.
		Assessment_controller.Algae_assess_marks = null;
		Obj("controller").AddComponent<Assessment_controller>().assess = new[] { Host.Prefab(Obj("assessment")) };
		var end = End();
		// Tasks are built last to first so each can be handed the one after it: light/shade,
		// colours, pond, picture, mcqs, then end.
		var e = Mcqs(end); var d = Picture(e); var c = Pond(d); var b = Colours(c); var a = LightShade(b);
		foreach (var g in new[] { b, c, d, e }) g.SetActive(false);
		Host.Seconds(13.1f);
		// Three shade taps and two light taps, alternating, then a third light tap after a 1.1 s
		// pause.
		foreach (var x in new[] { 412, 612, 412, 612, 412 }) Host.Click(x, 84);
		Host.Seconds(1.1f);
		Host.Click(612, 84);
		// The colours task is still hidden 9 s after the last tap and shown by 10.2 s.
		Host.Seconds(9);
		Assert.False(b.activeSelf);
		Host.Seconds(1.2f);
		Assert.True(b.activeSelf); Assert.False(a.activeSelf);
		Host.Frames(2);
		// Dropping green on the green target, then the algae on the pond, each hands over within
		// 5.1 s.
		DragTo(GameObject.Find("green"), 300, -200);
		Host.Seconds(5.1f);
		Assert.True(c.activeSelf);
		DragTo(piece, 300, -200);
		Host.Seconds(5.1f);
		Assert.True(d.activeSelf);
		Host.Seconds(5.2f);
		// A tap on the left picture, the right answer, once its 5.2 s wait is over.
		Host.Click(412, 384);
		Host.Seconds(10.2f);
		Assert.True(e.activeSelf);
		// The right option of each question, at screen (412, 134), with the wait each needs before
		// the next question or the end shows.
		foreach (var wait in new[] { 15.2f, 15.2f, 13.2f }) { Host.Click(412, 134); Host.Seconds(wait); }
		Assert.True(end.activeSelf); Assert.Equal(0, PlayerPrefs.GetInt("TT3", -1)); // the upload ran, offline
		Assert.Equal(1, Al_Object_drag.score); Assert.Equal(1, Al_Object_drag.as2score);
		Assert.Equal(new float[] { 1, 1, 1, 1, 1, 1 }, Marks);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WrongColoursFadeAndCountAndThreeEndTheTask() {
		var end = End();
		// All picks here are wrong: purple, black and blue each go to the green target.
		Colours(end);
		Host.Frames(2);
		DragTo(GameObject.Find("purple"), 300, -200);
		// The count rises at once on the drop; the wrong colour shows by 1 s and the start sprite
		// is back by 3.5 s, with one mistake counted.
		Assert.Equal(1, Assessment_controller.count_c);
		Host.Seconds(1);
		Assert.True(cols[1].activeSelf); Assert.False(cols[7].activeSelf);
		Host.Seconds(2.5f);
		Assert.True(cols[7].activeSelf); Assert.Equal(1, Al_Object_drag.a1_mistake);
		DragTo(GameObject.Find("black"), 300, -200); Host.Seconds(3.5f);
		DragTo(GameObject.Find("blue"), 300, -200); Host.Seconds(3.5f);
		// After the third wrong colour the first sprite shows, but the end waits 5 s more, and
		// then the count is back at zero with a zero score.
		Assert.True(cols[0].activeSelf); Assert.False(end.activeSelf);
		Host.Seconds(5);
		Assert.True(end.activeSelf); Assert.Equal(0, Assessment_controller.count_c); Assert.Equal(0, Al_Object_drag.score);
	}

	[Fact]
	public void ThreePondMissesScoreZeroAndMoveOn() {
		var end = End();
		Pond(end);
		Host.Frames(2);
		// Each miss drops the piece at world (-200, 100), away from the pond, and one frame later
		// it is back at local zero.
		for (int i = 0; i < 3; i++) { DragTo(piece, -200, 100); Host.Frame(); Assert.Equal(Vector3.zero, piece.transform.localPosition); }
		Assert.Equal(4, Al_Object_drag.ases2_mistake);
		Host.Seconds(5.1f);
		Assert.True(end.activeSelf); Assert.Equal(0, Marks[1]); Assert.Equal(0, Al_Object_drag.as2score);
		// After the third miss the piece stays at (-246, -280, 0) and the task moves on with no
		// pond mark.
		Assert.Equal(new Vector3(-246, -280, 0), piece.transform.localPosition);
	}

	[Fact]
	public void PictureQuestionRightAfterOneMistakeScoresHalf() {
		var end = End();
		Picture(end);
		Host.Seconds(5.1f);
		// A wrong tap at (612, 384) first settles the mark at 0.5; the right tap afterwards keeps
		// it.
		Host.Click(612, 384); Host.Seconds(3.5f);
		Assert.Equal(0.5f, Marks[2]);
		Host.Click(412, 384); Host.Seconds(10.2f);
		Assert.True(end.activeSelf); Assert.Equal(0.5f, Marks[2]);
	}

	[Fact]
	public void PictureQuestionTwoMistakesScoreZeroAndThePopupReturnsOnce() {
		var end = End();
		Picture(end);
		Host.Seconds(5.1f);
		Host.Click(612, 384); Host.Seconds(4);
		// Two wrong taps: the mark falls to 0, res[5] is back at y 0, and res[1] is gone by the
		// time the end shows.
		Host.Click(612, 384); Host.Seconds(5);
		Assert.Equal(0, res[5].transform.localPosition.y, 3);
		Assert.Equal(0, Marks[2]);
		Host.Seconds(12);
		Assert.True(end.activeSelf); Assert.False(res[1].activeSelf);
	}

	[Fact]
	public void McqMissesScoreHalfThenZeroAndTheSetEnds() {
		var end = End();
		var s = Mcqs(end).GetComponent<scqs_proc2>();
		Host.Frame();
		// Each tap at (612, 134) is the wrong option; question n's mark lands in Marks[n + 2].
		Host.Click(612, 134); Host.Seconds(3.5f);
		Assert.Equal(0.5f, Marks[3]);
		// A second miss drops question 1 to 0 and, within 22.5 s, moves on to question 2.
		Host.Click(612, 134); Host.Seconds(22.5f);
		Assert.Equal(0, Marks[3]); Assert.True(mq[2].activeSelf); Assert.False(mq[1].activeSelf);
		Assert.False(s.talk_bubels[3].activeSelf); // question 1's explanation goes with it
		// One miss on question 2, and later on question 3, is followed by the long wait, and each
		// ends at 0.
		Host.Click(612, 134); Host.Seconds(22.5f);
		Assert.True(mq[3].activeSelf); Assert.Equal(0, Marks[4]);
		Host.Click(612, 134); Host.Seconds(17.5f);
		Assert.True(end.activeSelf); Assert.Equal(0, Marks[5]);
		// Finishing the last question also sets the shared all_assessment_complete flag.
		Assert.True(Assessment_controller.all_assessment_complete);
	}

	[Fact]
	public void McqRightAfterOneMissKeepsHalf() {
		Mcqs(End());
		Host.Frame();
		Host.Click(612, 134); Host.Seconds(3.5f);
		// A right tap at (412, 134) after one miss keeps the half mark and moves on.
		Host.Click(412, 134); Host.Seconds(15.2f);
		Assert.True(mq[2].activeSelf); Assert.Equal(0.5f, Marks[3]);
	}

	// ---- bacteria lesson ----
	GameObject[] acts, labels, discr; GameObject doneBtn, summary, handler;

	void Bacteria() {
		handler = Obj("bact");
		Obj("let's have an activity", handler).SetActive(false);
		// acts[0] holds the intro children with only the mascot shown; acts[1] is the cell, with
		// seven labels at x = -300 + 100 i, each with a hidden description whose Done sits at
		// screen (512, 184), and two white-line sprites for the first four labels, three for the
		// rest.
		acts = Objs("a0", "a1", "a2", "a3", "a4", "a5", "a6", "a7", "a8");
		foreach (var n in new[] { "T.V", "mascot", "anim_bact", "anim2_bact", "anim3_bact", "T.V2" }) Obj(n, acts[0]).SetActive(n == "mascot");
		for (int i = 1; i < 9; i++) acts[i].SetActive(false);
		var cell = acts[1];
		Tappable("start_col", 0, 300, 50, null, cell);
		string[] ln = { "Label1_chromo", "Label2_flag", "Label3_membrane", "Label4_cellwall", "Label5_caps", "Label6_pili", "Label7_cyto" };
		string[] dn = { "Done_chrom", "Done_flag", "Done_mem", "Done_wall", "Done_cap", "Done_pili", "Done_cyt" };
		labels = new GameObject[7]; discr = new GameObject[7];
		var line = new GameObject[7]; var white = new GameObject[7];
		for (int i = 0; i < 7; i++) {
			labels[i] = Tappable(ln[i], -300 + 100 * i, 0, 50, null, cell); labels[i].AddComponent<TextMesh>();
			discr[i] = Obj("d" + i, cell); discr[i].SetActive(false);
			Tappable(dn[i], 0, -200, 50, null, discr[i]);
			line[i] = Sprite("l" + i, cell);
			white[i] = Obj("w" + i, cell);
			for (int k = 0; k < (i > 3 ? 3 : 2); k++) Sprite("k", white[i]);
		}
		doneBtn = Tappable("Done", 200, -300, 50, null, cell); doneBtn.SetActive(false);
		summary = Obj("summary"); summary.SetActive(false);
		Tappable("Done_next", 300, -300, 50, null, summary);
		var b = cell.AddComponent<Bacteria_activity>();
		// next_act is the summary, whose Done_next sits at screen (812, 84).
		b.label = labels; b.label_count = new bool[7]; b.Done = doneBtn; b.line = line; b.discr = discr; b.white_line = white; b.next_act = summary;
		handler.AddComponent<bact_handler>().act_gameobjects = acts;
	}

	[Fact]
	public void BacteriaLessonRunsSlidesLabelsAndClosingSlides() {
		Bacteria();
		// The intro runs 18.1 s before the cell shows; a label tap straight away opens nothing
		// even 25.1 s later.
		Host.Seconds(18.1f);
		Assert.False(acts[0].activeSelf); Assert.True(acts[1].activeSelf);
		Host.Click(labels[0]);
		Host.Seconds(25.1f);
		Assert.False(discr[0].activeSelf);
		for (int i = 0; i < 7; i++) {
			var home = labels[i].transform.localPosition;
			// Each label moves to (-850, 433, -1) beside its open description and returns to its
			// start once that description's Done is clicked; the Done button shows only after the
			// seventh.
			Host.Click(labels[i]); Host.Seconds(2.5f);
			Assert.True(discr[i].activeSelf); Assert.Equal(new Vector3(-850, 433, -1), labels[i].transform.localPosition);
			Host.Click(512, 184); Host.Seconds(1.5f);
			Assert.False(discr[i].activeSelf); Assert.Equal(home, labels[i].transform.localPosition);
			Assert.Equal(i == 6, doneBtn.activeSelf);
		}
		Host.Click(doneBtn);
		Assert.False(acts[1].activeSelf); Assert.True(summary.activeSelf);
		Host.Click(812, 84);
		// Done_next shows the intro holder and the first closing slide together; 140.5 s later the
		// last slide is up, the intro holder is hidden and the activity prompt shows.
		Assert.True(acts[0].activeSelf); Assert.True(acts[2].activeSelf);
		Host.Seconds(140.5f);
		Assert.True(acts[8].activeSelf); Assert.False(acts[0].activeSelf);
		Assert.True(handler.transform.Find("let's have an activity").gameObject.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void MouseUpLabelOpensAndComesBackOnDone() {
		// The On_mosue_up labels share one set of two lines, two descriptions and two white lines.
		var line = new[] { Sprite("l0"), Sprite("l1") };
		var white = new[] { Sprite("w0"), Sprite("w1") };
		foreach (var w in white) { Sprite("k", w); Sprite("k", w); }
		var discr = Objs("d0", "d1"); discr[0].SetActive(false); discr[1].SetActive(false);
		GameObject Label(string n, float x) {
			var g = Tappable(n, x, 0); var m = g.AddComponent<On_mosue_up>();
			m.line = line; m.discr = discr; m.white_line = white;
			return g;
		}
		// Done_chrom at world (200, 0) is the screen point (712, 384) clicked to close the
		// chromosome description.
		var chromo = Label("Label1_chromo", -200); Label("Label2_flag", 0); Label("Done_chrom", 200);
		Host.Click(chromo); Host.Seconds(2.5f);
		Assert.True(discr[0].activeSelf); Assert.False(chromo.GetComponent<Collider2D>().enabled);
		Assert.Equal(new Vector3(-850, 433, -1), chromo.transform.localPosition);
		// Closing puts the label back at (-200, 0, 0), turns its collider on again and leaves back
		// false.
		Host.Click(712, 384); Host.Seconds(2.5f);
		Assert.False(discr[0].activeSelf); Assert.False(On_mosue_up.back);
		Assert.Equal(new Vector3(-200, 0, 0), chromo.transform.localPosition); Assert.True(chromo.GetComponent<Collider2D>().enabled);
		Assert.Empty(Host.errors);
	}

	// ---- topic quiz rounds ----
	GameObject[] qs, expl;

	void Round(string code, params string[] tags) {
		// Builds n tagged questions plus a finish screen at qs[n], all hidden; each has options
		// with yes (correct, with text) at screen (412, 384) and no (incorrect) at (612, 384), and
		// its own explanation, wrong and right bubbles.
		int n = tags.Length;
		qs = new GameObject[n + 1]; expl = new GameObject[n];
		var wrong = new GameObject[n]; var right = new GameObject[n];
		for (int i = 0; i < n; i++) {
			qs[i] = Obj("q" + i); qs[i].tag = tags[i]; qs[i].SetActive(false);
			var opts = Obj("options", qs[i]);
			Tappable("yes", -100, 0, 60, "correct", opts).AddComponent<TextMesh>();
			Tappable("no", 100, 0, 60, "incorrect", opts);
			expl[i] = Obj("e" + i); wrong[i] = Obj("w" + i); right[i] = Obj("r" + i);
		}
		qs[n] = Obj("finish"); qs[n].SetActive(false);
		var m = Obj("round").AddComponent<bacteria_mcqs>();
		m.mcqs = qs; m.code = code; m.mcqs_option = new GameObject[0]; m.spoon = Objs("s0", "s1");
		m.explanation_buble = expl; m.wrong_buble = wrong; m.right_buble = right;
	}

	/// <summary>
	/// Taps yes or no, then steps the clock by wait seconds.
	/// </summary>
	static void Answer(bool right, float wait) { Host.Click(right ? 412 : 612, 384); Host.Seconds(wait); }
	static float[] Topic { get { return Assessment_controller.topic_assess_marks; } }

	[Fact]
	public void QuizRoundScoresEachQuestionAndUploadsTheMarks() {
		// With the server online and student 7, the upload is read from the server's record two
		// frames after the round ends.
		var server = Online();
		PlayerPrefs.SetString("std_id", "7");
		Obj("upload").AddComponent<Marks_upload>();
		Round("", "Untagged", "Untagged", "Untagged");
		Host.Seconds(4.1f);
		Answer(true, 11.6f);
		// Question 2 missed then right gives 0.5; question 3 missed twice gives 0, shows its
		// explanation and turns the yes text blue (raw 0, 0, 255, 255).
		Answer(false, 4.1f); Answer(true, 11.6f);
		Answer(false, 4.1f); Answer(false, 5.6f);
		Assert.True(expl[2].activeSelf);
		Assert.Equal(new Color(0, 0, 255, 255), qs[2].transform.GetChild(0).GetChild(0).GetComponent<TextMesh>().color);
		Host.Seconds(10.1f);
		Assert.True(qs[3].activeSelf);
		Assert.Equal(new float[] { 1, 0.5f, 0 }, Topic);
		Host.Frames(2);
		// Topic mark i is posted as q(i + 2): 1, 0.5 and 0 become q2, q3 and q4.
		var m = server.marks[("score2.php", "7")];
		Assert.Equal(("1", "0.5", "0"), (m["q2"], m["q3"], m["q4"]));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TrueFalseMissScoresZeroAndTheRoundEndRaisesTheUpload() {
		Round("", "true.false", "Untagged", "Untagged");
		Host.Seconds(4.1f);
		// On a true/false question one miss already scores 0, and by 15.6 s the explanation and
		// the next question show.
		Answer(false, 15.6f);
		Assert.True(qs[1].activeSelf); Assert.True(expl[0].activeSelf);
		Answer(true, 11.6f); Answer(true, 11.6f);
		Assert.Equal(new float[] { 0, 1, 1 }, Topic);
		// The round end sets activity 1 done and clears start_bool.
		Assert.True(Marks_upload.activity_done[1]); Assert.False(Data_passing.start_bool);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void Chapter2RoundEndSetsMazeKeysAndTopicAndReloads() {
		Round("ch2", "Untagged", "Untagged", "Untagged");
		Host.Seconds(4.1f);
		for (int i = 0; i < 3; i++) Answer(true, 11.6f);
		// Code ch2 gives a four-slot topic array, its last slot left 0, writes maze state 1, track
		// 2 and topic 10, and loads the scene named 0 without marking activity 1 done.
		Assert.Equal(new float[] { 1, 1, 1, 0 }, Topic);
		Assert.True(Chapter2status.topic1);
		Assert.Equal((1, 2, 10), (PlayerPrefs.GetInt("state_maze"), PlayerPrefs.GetInt("track"), PlayerPrefs.GetInt("ch2_curent_topic")));
		Assert.Equal("0", Host.LastLoaded);
		Assert.False(Marks_upload.activity_done[1]);
		Assert.Empty(Host.errors);
	}

	/// <summary>The last question right, missed twice, or missed once as a true/false one: each ending
	/// raises the virus topic and sends the marks (kept offline here).</summary>
	[Theory]
	[InlineData("right")]
	[InlineData("Untagged")]
	[InlineData("true.false")]
	public void VirusRoundEndRaisesTheVirusTopicAndSendsTheMarks(string lastTag) {
		// back_bool is static and not reset in the constructor, so it is cleared here before the
		// round is expected to set it.
		bacteria_mcqs.back_bool = false;
		Round("virus", "Untagged", "Untagged", lastTag == "right" ? "Untagged" : lastTag);
		Host.Seconds(4.1f);
		Answer(true, 11.6f); Answer(true, 11.6f);
		// A right last answer goes on at once; a miss adds a 4.1 s wait, and an untagged question
		// takes a second miss.
		if (lastTag == "right") Answer(true, 0);
		else Answer(false, 4.1f);
		if (lastTag == "Untagged") Answer(false, 5.6f);
		Host.Seconds(12);
		Assert.True(qs[3].activeSelf);
		Assert.True(Chapter2status.topic4); Assert.False(Chapter2status.topic3);
		// T4_ch2 must read 0, not the -1 default.
		Assert.True(bacteria_mcqs.back_bool); Assert.Equal(0, PlayerPrefs.GetInt("T4_ch2", -1));
		Assert.Empty(Host.errors);
	}

	/// <summary>A last question missed once as a true/false one, or missed twice, keeps the maze state
	/// and the topic to start from as a right ending does.</summary>
	[Theory]
	[InlineData("a2", "true.false", 18)]
	[InlineData("a2", "Untagged", 18)]
	[InlineData("ch2_a2", "true.false", 25)]
	[InlineData("ch2_a2", "Untagged", 25)]
	public void RoundMissedAtTheEndStillKeepsTheMazeAndTheNextTopic(string code, string lastTag, int next) {
		Round(code, "Untagged", "Untagged", lastTag);
		Host.Seconds(4.1f);
		Answer(true, 11.6f); Answer(true, 11.6f);
		Answer(false, 4.1f);
		if (lastTag == "Untagged") Answer(false, 5.6f);
		Host.Seconds(12);
		Assert.True(qs[3].activeSelf);
		// Code a2 leads to topic 18 and ch2_a2 to topic 25, with maze state 1 each time.
		Assert.Equal((1, next), (PlayerPrefs.GetInt("state_maze"), PlayerPrefs.GetInt("ch2_curent_topic")));
	}
}
