/*
 * Tests the vertebrates habitat activity, its drag-and-drop assessment and the animal story. Each
 * script gets the objects it reads from public fields, and the test drags, taps and sends
 * animation event messages. Drags convert world positions to screen points through the host, so
 * they follow objects wherever they sit. The constructor resets the scripts' static flags, marks
 * and index, since these outlive each test instance.
 */
using UnityEngine;
using Xunit;

/// <summary>Vertebrates activity, vertebrates assessment, animal story.</summary>
public class VertebrateTests : World {
	public VertebrateTests() {
		vertibrates_act.hit_bool = vertibrates_act.hit_frog = false;
		Drag_drop2.collision_check = Drag_drop2.inco_check = false;
		// Five mark entries; this file's quiz writes entry 0.
		Assessment_controller.topic_assess_marks = new float[5];
		Assessment_controller.index = 0;
		Marks_upload.activity_done = new bool[5];
		AnimationScript.OffFirstScreen = AnimationScript.offSecondScreen = AnimationScript.offThirdScreen = false;
	}

	/// <summary>
	/// Presses at the object's current screen point and releases at the target's.
	/// </summary>
	static void DragTo(GameObject g, Vector3 to) {
		Vector2 p = Host.ScreenPoint(g.transform.position), q = Host.ScreenPoint(to);
		Host.Drag(p.x, p.y, q.x, q.y);
	}

	/// <summary>Presses on an object and moves the held pointer to a world point.</summary>
	static void Hold(GameObject g, Vector3 to) {
		Vector2 p = Host.ScreenPoint(g.transform.position), q = Host.ScreenPoint(to);
		// Runs one frame after the press and one after the move. The button stays held, so callers
		// can check the position mid-drag before calling MouseUp.
		Host.MouseMove(p.x, p.y); Host.MouseDown(); Host.Frame();
		Host.MouseMove(q.x, q.y); Host.Frame();
	}

	// ---- vertebrates activity: animals 0 goat, 1 crocodile, 2 fish, 3 frog, 4 pigeon; slot 5 is the frog's second habitat ----
	vertibrates_act v;
	/// <summary>
	/// Slots 0–4 are the animals' habitats in name order and slot 5 is the frog's second; spots are
	/// the tap targets for exploring.
	/// </summary>
	readonly GameObject[] slots = new GameObject[6], spots = new GameObject[5];
	GameObject next, next2;

	void Vert() {
		MainCamera();
		v = Obj("vert").AddComponent<vertibrates_act>();
		// Two clips: per the drag test, the first plays on a right drop and the second on a wrong
		// one.
		Sound(v.gameObject, 1); Sound(v.gameObject, 1);
		string[] names = { "goat", "crocodile", "fish", "frog", "peageon" }, spotNames = { "goat_c", "croc_c", "fish_c", "frog_c", "pe_c" };
		// Bubbles 0–4 are tappable and sit where their animals appear. Bubbles 10–14 start hidden,
		// each with a sprite and a sprite child.
		v.bubles = new GameObject[15]; v.v_objects = new GameObject[5]; v.colider_name_ver = slots; v.dialgues = new GameObject[8];
		for (int i = 0; i < 15; i++) {
			var b = v.bubles[i] = i < 5 ? Tappable(names[i] + "_buble", -400, 300 - 100 * i) : Obj("b" + i);
			if (i > 9) { b.AddComponent<SpriteRenderer>(); Obj("c", b).AddComponent<SpriteRenderer>(); b.SetActive(false); }
		}
		for (int i = 0; i < 6; i++) slots[i] = Tappable("slot" + i, 100 * i - 200, -250, 60);
		for (int i = 0; i < 5; i++) {
			var a = v.v_objects[i] = Tappable(names[i], -400, 300 - 100 * i, 40);
			a.AddComponent<SpriteRenderer>(); a.SetActive(false);
			spots[i] = Tappable(spotNames[i], 100 * i - 200, 100);
		}
		// Eight dialogues, each with a 1 s clip, an ma child and a hidden text child. Only
		// dialogue 0 starts shown.
		for (int i = 0; i < 8; i++) {
			var d = v.dialgues[i] = Obj("dialogue" + i);
			Sound(d, 1); Obj("ma", d);
			var text = Obj("text", d);
			Obj("t", text).AddComponent<SpriteRenderer>();
			text.SetActive(false); d.SetActive(i == 0);
		}
		v.text_in = Obj("text_in");
		v.text_in.AddComponent<SpriteRenderer>(); v.text_in.AddComponent<TextMesh>(); v.text_in.SetActive(false);
		v.scene_zoom = Obj("zoom"); v.pa = Obj("pa");
		(v.play_again = Obj("again")).SetActive(false);
		v.assess_object = Obj("assess");
		Tappable("Next_asses", 300, -350, 50, null, v.assess_object);
		v.assess_object.SetActive(false);
		(v.next_objectv = next = Tappable("Next", 0, -350)).SetActive(false);
		// Next ends the exploring; Next2 closes each explored animal.
		next2 = Tappable("Next2", -300, -350);
	}

	/// <summary>
	/// Tapping the animal's bubble shows the animal, which is then dragged onto the slot.
	/// </summary>
	void Place(int animal, int slot) {
		Host.Click(v.bubles[animal]);
		DragTo(v.v_objects[animal], slots[slot].transform.position);
	}

	/// <summary>
	/// Taps the spot, waits 3.1 s for the zoomed view, then closes it with Next2.
	/// </summary>
	void Explore(int animal) {
		Host.Click(spots[animal]); Host.Seconds(3.1f);
		Host.Click(next2); Host.Seconds(2.1f);
	}

	void PlaceAll() {
		// Bubble taps work only after the intro runs: 80 s is too early and 84.1 s is enough, per
		// the drag test.
		Host.Seconds(84.1f);
		for (int i = 0; i < 5; i++) Place(i, i);
		Host.Seconds(5.1f);
	}

	[Fact]
	public void AnimalsPlacedInTheirHabitatsThenExploredEndOnThePlayAgainPrompt() {
		Vert();
		PlaceAll();
		Assert.False(v.dialgues[0].activeSelf);
		for (int i = 0; i < 5; i++) {
			Assert.Equal(slots[i].transform.position, v.v_objects[i].transform.position);
			Assert.False(v.v_objects[i].GetComponent<Collider2D>().enabled);
		}
		Assert.Equal("Tap on each animal to explore its features", v.text_in.GetComponent<TextMesh>().text);
		Host.Click(spots[1]); Host.Seconds(3.1f);
		Assert.True(v.dialgues[4].transform.Find("text").gameObject.activeSelf);
		// Exploring the crocodile zooms the scene to 1.3 and shows dialogue 4's text. Closing it
		// hides the dialogue and returns the zoom to 1.
		Assert.Equal(1.3f, v.scene_zoom.transform.localScale.x, 3);
		Host.Click(next2); Host.Seconds(2.1f);
		Assert.False(v.dialgues[4].activeSelf);
		Assert.Equal(1f, v.scene_zoom.transform.localScale.x, 3);
		foreach (int i in new[] { 0, 2, 3, 4 }) Explore(i);
		// Without play_again2 set, Next shows the play-again prompt and not the assessment.
		Host.Click(next);
		Assert.True(v.play_again.activeSelf);
		Assert.False(v.scene_zoom.activeSelf);
		Assert.False(v.assess_object.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ThePickedAnimalFollowsThePointerAndAWrongHabitatSendsItBack() {
		Vert();
		Host.Seconds(80);
		// The tap at 80 s leaves the goat hidden; the same tap at 84.1 s shows it.
		Host.Click(v.bubles[0]);
		Assert.False(v.v_objects[0].activeSelf);
		Host.Seconds(4.1f);
		Host.Click(v.bubles[0]);
		GameObject goat = v.v_objects[0];
		Vector3 home = goat.transform.position;
		// While held, the goat follows the pointer onto slot 1. Released there, it goes back home
		// and only the second clip plays.
		Hold(goat, slots[1].transform.position);
		Assert.Equal(slots[1].transform.position, goat.transform.position);
		Host.MouseUp(); Host.Frame();
		Assert.Equal(home, goat.transform.position);
		var a = v.GetComponents<AudioSource>();
		Assert.True(a[1].isPlaying);
		Assert.False(a[0].isPlaying);
		DragTo(goat, slots[0].transform.position);
		Assert.Equal(slots[0].transform.position, goat.transform.position);
		Assert.True(a[0].isPlaying);
	}

	[Fact]
	public void AfterTheFrogTakesItsSecondHabitatTheNextAnimalGoesToItsOwn() {
		Vert();
		Host.Seconds(84.1f);
		// The frog goes to slot 5, its other habitat, and the goat placed next still lands on slot
		// 0.
		Place(3, 5);
		Assert.Equal(slots[5].transform.position, v.v_objects[3].transform.position);
		Place(0, 0);
		Assert.Equal(slots[0].transform.position, v.v_objects[0].transform.position);
	}

	[Fact]
	public void ARevisitedAnimalCountsOnceAndTheSecondRunGoesOnToTheAssessment() {
		Vert();
		// With play_again2 at 1, the run ends on dialogue 7 and the assessment button instead of
		// the prompt.
		PlayerPrefs.SetInt("play_again2", 1);
		PlaceAll();
		for (int i = 0; i < 4; i++) Explore(i);
		// Exploring the goat twice still leaves only four different animals, so Next stays hidden
		// until the pigeon.
		Explore(0);
		Assert.False(next.activeSelf);
		Explore(4);
		Host.Click(next);
		Assert.True(v.dialgues[7].activeSelf);
		Assert.True(v.assess_object.activeSelf);
		Assert.False(v.play_again.activeSelf);
		// (812, 34) is Next_asses at world (300, −350).
		Host.Click(812, 34);
		Assert.Equal("Assesment", Host.LastLoaded);
	}

	// ---- vertebrates assessment ----
	Drag_drop2 q;
	GameObject root;

	/// <summary>
	/// Builds an n-piece question. Piece i sits at world (−300, 200 − 150i), and its place and
	/// hidden man image at (300, 200 − 150i). other_objects[n] is a hidden done object, and the
	/// next question takes nextName. Per the tests, only a next step named finish leads to an
	/// upload.
	/// </summary>
	void Quiz(int n, string nextName) {
		MainCamera();
		Obj("upload").AddComponent<Marks_upload>();
		root = Obj("question");
		q = Obj("drag", root).AddComponent<Drag_drop2>();
		Sound(q.gameObject, 1); Sound(q.gameObject, 1);
		q.drag_objects = new GameObject[n]; q.drop_coliders = new GameObject[n]; q.other_objects = new GameObject[n + 1];
		for (int i = 0; i < n; i++) {
			q.drag_objects[i] = Tappable("piece" + i, -300, 200 - 150 * i, 60, null, root);
			q.drag_objects[i].AddComponent<SpriteRenderer>();
			q.drop_coliders[i] = Tappable("place" + i, 300, 200 - 150 * i, 80, null, root);
			(q.other_objects[i] = Tappable("man" + i, 300, 200 - 150 * i, 80, null, root)).SetActive(false);
		}
		(q.other_objects[n] = Obj("done", root)).SetActive(false);
		q.bool_check = new bool[1]; q.counter = new int[1]; q.correct_numers = n; q.current = root;
		(q.next_assess = Obj(nextName)).SetActive(false);
		Host.Seconds(2.1f);
	}

	void Drop(int piece, int place) { DragTo(q.drag_objects[piece], q.drop_coliders[place].transform.position); }

	[Fact]
	public void PiecesOnTheirPlacesGiveFullMarksThatReachTheServer() {
		var server = Online();
		PlayerPrefs.SetString("std_id", "7");
		Quiz(2, "finish");
		Drop(0, 0); Drop(1, 1);
		Assert.True(q.other_objects[1].activeSelf);
		Assert.False(q.drag_objects[1].activeSelf);
		// Two right drops and no wrong ones give 10 in entry 0. The last man shows and its piece
		// hides.
		Assert.Equal(10, Assessment_controller.topic_assess_marks[0]);
		// 4.1 s later the done object shows, the first man hides, and the question closes as the
		// next one opens. The index moves to 1.
		Host.Seconds(4.1f);
		Assert.True(q.other_objects[2].activeSelf);
		Assert.False(q.other_objects[0].activeSelf);
		Assert.False(root.activeSelf);
		Assert.True(q.next_assess.activeSelf);
		Assert.Equal(1, Assessment_controller.index);
		Assert.Equal("10", server.marks[("score_vertebrates.php", "7")]["q1"]);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WrongPlacesSnapPiecesBackWithTheWrongSoundAndEachCostsHalfAMark() {
		Quiz(2, "finish");
		GameObject piece = q.drag_objects[0];
		Vector3 home = piece.transform.position;
		// The held piece follows onto the wrong place; on release it snaps home and the second
		// clip plays.
		Hold(piece, q.drop_coliders[1].transform.position);
		Assert.Equal(q.drop_coliders[1].transform.position, piece.transform.position);
		Host.MouseUp(); Host.Frame();
		Assert.Equal(home, piece.transform.position);
		Assert.True(q.GetComponents<AudioSource>()[1].isPlaying);
		Drop(1, 0);
		// A drop on empty space at world (0, −300) also snaps home. The final 9 is 10 − 2 × 0.5,
		// so only the two wrong-place drops cost marks.
		DragTo(piece, new Vector3(0, -300, 0));
		Assert.Equal(home, piece.transform.position);
		// taps on the blanks with nothing carried place nothing and cost nothing
		Host.Click(q.drop_coliders[0]); Host.Click(q.drop_coliders[1]);
		Assert.True(piece.activeSelf);
		Drop(0, 0); Drop(1, 1);
		Assert.Equal(9, Assessment_controller.topic_assess_marks[0]);
		Host.Seconds(4.1f);
		// The mark is also kept in prefs under T3_marks1.
		Assert.Equal(9, PlayerPrefs.GetFloat("T3_marks1"));
	}

	[Fact]
	public void AStepNotNamedFinishMovesOnWithoutUploading() {
		var server = Online();
		// A next step named question2 opens on completion with nothing sent to the server.
		Quiz(1, "question2");
		Drop(0, 0);
		Host.Seconds(4.1f);
		Assert.True(q.next_assess.activeSelf);
		Assert.Equal(1, Assessment_controller.index);
		Assert.Empty(server.marks);
	}

	// ---- animal story ----
	AnimalFirst af;
	ControllerScript ctl;
	SecondScreenScript sec;
	ThirdScreen third;
	FourthScreen fourth;
	ButtrerflyScript bf;
	AnimEvents ev;
	GameObject story;

	/// <summary>Adds the script with a fresh child object in each of its GameObject fields.</summary>
	static T Fill<T>(GameObject g) where T : MonoBehaviour {
		var c = g.AddComponent<T>();
		// GetFields returns public fields only. Each child is named after its field and read back
		// through it, as in af.manoskeleton.
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(GameObject) && !f.IsStatic) f.SetValue(c, Obj(f.Name, g));
		return c;
	}

	void Story() {
		MainCamera();
		story = Obj("story");
		// Twelve 2 s clips sit on the story object, and only the first plays on awake.
		for (int i = 0; i < 12; i++) Sound(story, 2).playOnAwake = i == 0;
		af = Fill<AnimalFirst>(story);
		ctl = Fill<ControllerScript>(story);
		story.AddComponent<AnimationScript>();
		// Character tap targets: mano at screen (212, 384) and mani at (812, 384).
		Tappable("manoDialogue1", -300, 0, 50, null, ctl.firstScreen);
		Tappable("maniDialogue1", 300, 0, 50, null, ctl.firstScreen);
		sec = Fill<SecondScreenScript>(ctl.SecondScreen);
		sec.HumanSkel.AddComponent<BoxCollider2D>();
		Tappable("BlackHuman", 200, 200, 50, null, ctl.SecondScreen);
		third = Fill<ThirdScreen>(ctl.ThirdScreen);
		Tappable("backboneMani", -200, 200, 50, null, ctl.ThirdScreen);
		Tappable("backboneMano", 200, 200, 50, null, ctl.ThirdScreen);
		fourth = Fill<FourthScreen>(ctl.FourthScreen);
		string[] animals = { "frog", "fish", "turtle", "bird" };
		for (int i = 0; i < 4; i++) Tappable(animals[i], 200 * i - 300, 200, 50, null, ctl.FourthScreen);
		fourth.current = ctl.FourthScreen;
		var bfs = fourth.next = Obj("butterflyScreen");
		Sound(bfs, 2); Sound(bfs, 2);
		bf = Fill<ButtrerflyScript>(bfs);
		Tappable("next1", 0, -300, 50, null, bfs);
		Tappable("next2", 200, -300, 50, null, bfs);
		bf.current = bfs;
		ev = Fill<AnimEvents>(bf.next = Obj("lunch"));
		// All later screens start hidden; events and taps reveal them.
		foreach (var s in new[] { ctl.SecondScreen, ctl.ThirdScreen, ctl.FourthScreen, bfs, bf.next }) s.SetActive(false);
	}

	/// <summary>
	/// SendMessage calls the named method on every script on the story object, in place of an
	/// animation event. It then waits 3.1 s.
	/// </summary>
	void Event(string name) { story.SendMessage(name); Host.Seconds(3.1f); }

	[Fact]
	public void TheStoryRunsFromTheSkeletonsThroughTheScreensToTheLunchBox() {
		Story();
		Host.Seconds(2.1f);
		// Both skeletons are tapped after the 2 s intro voice. hidePopUps then hides the first
		// popup and starts dialogue 3.
		Host.Click(212, 384); Host.Click(812, 384);
		Assert.True(af.manoskeleton.activeSelf && af.maniskeleton.activeSelf && af.ManoPopFirst.activeSelf);
		story.SendMessage("hidePopUps");
		Assert.False(af.ManoPopFirst.activeSelf);
		Assert.True(af.MasterAfterD1.activeSelf && AnimalFirst.Dialogue3.isPlaying);
		Event("masterLast");
		Assert.False(ctl.firstScreen.activeSelf);
		Assert.True(ctl.SecondScreen.activeSelf);
		Host.Seconds(2.1f);
		// (712, 584) is BlackHuman. After the tap, the skeleton's collider is off.
		Host.Click(712, 584);
		Assert.True(sec.Human2.activeSelf && AnimalFirst.Dialogue5.isPlaying);
		Assert.False(sec.HumanSkel.GetComponent<Collider2D>().enabled);
		Event("OnThirdScree");
		Host.Seconds(2.1f);
		Host.Click(312, 584); Host.Click(712, 584);
		Assert.True(third.maniFalling.activeSelf && third.manoFalling.activeSelf && AnimalFirst.Dialogue7.isPlaying);
		Event("onFourthScreen");
		Assert.True(ctl.FourthScreen.activeSelf && AnimalFirst.Dialogue8.isPlaying);
		Host.Seconds(2.1f);
		// Animal i is tapped at (212 + 200i, 584) with 6.1 s between taps. 4 s after the fourth,
		// the screen closes.
		for (int i = 0; i < 4; i++) { Host.Click(212 + 200 * i, 584); Host.Seconds(6.1f); }
		Assert.True(fourth.masterd11extra1.activeSelf && fourth.bird2.activeSelf);
		Host.Seconds(4);
		Assert.False(ctl.FourthScreen.activeSelf);
		// next1 at (512, 84) shows the ant and its master. After 6.1 s the ant animation rests at
		// (−1351, −371).
		Host.Click(512, 84);
		Assert.True(bf.ant.activeSelf && bf.masterAnt.activeSelf);
		Assert.False(bf.butterfly.activeSelf);
		Host.Seconds(6.1f);
		Assert.Equal(new Vector3(-1351, -371, 0), bf.AntAnim.transform.position);
		// next2, then ChangeScreen on the lunch object, shows the lunch box background with the
		// character hidden.
		Host.Click(712, 84);
		bf.next.SendMessage("ChangeScreen");
		Assert.True(ev.LunchBox_Bg.activeSelf);
		Assert.False(ev.bgCharacter.activeSelf);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SkeletonTapsWaitForTheIntroVoiceAndThePopupsForBothCharacters() {
		Story();
		Host.Seconds(1);
		// At 1 s the intro voice is still playing and the tap is ignored. After 2.1 s mano's
		// skeleton shows, but the first popup waits for mani's tap.
		Host.Click(212, 384);
		Assert.False(af.manoskeleton.activeSelf);
		Host.Seconds(1.1f);
		Host.Click(212, 384); Host.Click(212, 384);
		Assert.True(af.manoskeleton.activeSelf);
		Assert.False(af.ManoPopFirst.activeSelf);
		Host.Click(812, 384);
		Assert.True(af.ManiPopFirst.activeSelf);
	}

	[Fact]
	public void BackboneTapsWaitForTheirVoiceAndDialogue7NeedsBoth() {
		Story();
		Event("OnThirdScree");
		// Mani's backbone tap is ignored until 2.1 s have passed. Dialogue 7 and masterD7 start
		// only after mano's tap as well.
		Host.Click(312, 584);
		Assert.False(third.maniFalling.activeSelf);
		Host.Seconds(2.1f);
		Host.Click(312, 584);
		Assert.True(third.maniFalling.activeSelf);
		Assert.False(AnimalFirst.Dialogue7.isPlaying);
		Host.Click(712, 584);
		Assert.True(AnimalFirst.Dialogue7.isPlaying && third.masterD7.activeSelf);
	}

	[Fact]
	public void TheFourthScreenTakesOneAnimalAtATimeAndNeedsAllFour() {
		Story();
		Event("onFourthScreen");
		Host.Seconds(2.1f);
		// A fish tap right after the frog is ignored; 6.1 s later it works.
		Host.Click(212, 584); Host.Click(412, 584);
		Assert.True(fourth.frog2.activeSelf);
		Assert.False(fourth.fish2.activeSelf);
		Host.Seconds(6.1f);
		Host.Click(412, 584);
		Assert.True(fourth.masterd11extra2.activeSelf);
		Assert.False(fourth.masterd11extra3.activeSelf);
		Host.Seconds(6.1f);
		// Three of four animals plus 12 s leave the fourth screen open.
		Host.Click(612, 584);
		Host.Seconds(12);
		Assert.True(ctl.FourthScreen.activeSelf);
	}

	[Fact]
	public void TheActivityScreenMovesOnWhenItsVoiceEnds() {
		var screen = Obj("activity");
		// A 3 s clip plays on awake. At 2.9 s the screen is still up; by 3.1 s it has handed over
		// to the next object.
		Sound(screen, 3).playOnAwake = true;
		var a = screen.AddComponent<ActivityScreen>();
		(a.next_object = Obj("next")).SetActive(false);
		Host.Seconds(2.9f);
		Assert.True(screen.activeSelf);
		Host.Seconds(0.2f);
		Assert.False(screen.activeSelf);
		Assert.True(a.next_object.activeSelf);
		Assert.Empty(Host.errors);
	}
}
