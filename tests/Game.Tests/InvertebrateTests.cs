/*
 * Checks the invertebrate lesson: the earthworm screens run by dialogues and animation events,
 * tap-to-play videos, a card flip and drag sort, a two-round tomato-throwing game, and a
 * three-question quiz. Builders wire the scripts to named objects and keep them in fields for the
 * test bodies. The statics the scripts share, such as mistake counts, tomato counts, round scores
 * and marks_calc_fungy marks, are reset in the constructor. Taps use screen points: on the default
 * screen world (x, y) lies under screen (x + 512, y + 384), and the sort's 1920x1080 mapping does
 * not apply here.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Earthworm lesson, videos, card sort, tomato game, invertebrate quiz.</summary>
public class InvertebrateTests : World {
	/// <summary>
	/// Resets the shared statics: no screen flags raised, no mistakes, 12 tomatoes per round, zero
	/// round scores and fresh quiz marks.
	/// </summary>
	public InvertebrateTests() {
		FirstScreenScript.SetScreen2 = ScreenTwo.SetScreen3 = Screen3.setInsectsScene = false;
		FlipCards.count_mistakes = 0; FlipCards.mistake = false;
		HiddenCollider.tomatoCount = HiddenCollider2.tomatoCount2 = 12;
		HiddenCollider.VertScore = HiddenCollider.InVertScore = HiddenCollider2.VertScore = HiddenCollider2.InVertScore = 0;
		marks_calc_fungy.q2 = marks_calc_fungy.q3 = marks_calc_fungy.q4 = 1;
		marks_calc_fungy.invert = marks_calc_fungy.vert = 0;
	}


	// ---- earthworm lesson ----
	GameObject[] screens, worms, zooms;
	AudioSource[] dialogues;
	animationEventScript events;

	void Lesson() {
		MainCamera();
		var l = Obj("lesson");
		// The lesson object has eight dialogue sounds, indexed in the order they play. The fourth
		// is created with 5 rather than 2.
		dialogues = Enumerable.Range(0, 8).Select(i => Sound(l, i == 3 ? 5 : 2)).ToArray();
		dialogues[0].playOnAwake = true;
		screens = new[] { Obj("first"), Off("second"), Off("third"), Off("fourth") };
		var s = l.AddComponent<ScreensAndDialogues>();
		s.fScreen = screens[0]; s.sScreen = screens[1]; s.TScreen = screens[2]; s.FourthScreen = screens[3];
		var f = screens[0].AddComponent<FirstScreenScript>();
		f.Eworm = Tappable("earthworm", 0, 0, 50, null, screens[0]);
		f.Fly = Tappable("fly", 100, 0, 50, null, screens[0]);
		events = screens[0].AddComponent<animationEventScript>();
		events.ew = f.Eworm; events.fly = f.Fly;
		events.master2 = Obj("master2", screens[0]); events.currentMaster = Obj("master1", screens[0]); events.text_ew = Off("text_ew", screens[0]);
		screens[1].AddComponent<ScreenTwo>();
		var w = screens[2].AddComponent<Screen3>();
		w.WormContainer = Obj("worms", screens[2]);
		// The five worms sit at world x -200 to 200 inside WormContainer, and each has a zoom
		// object of its own.
		worms = Enumerable.Range(1, 5).Select(i => Tappable("Worm" + i, i * 100 - 300, 0, 50, null, w.WormContainer)).ToArray();
		zooms = Enumerable.Range(1, 5).Select(i => Off("zoom" + i, screens[2])).ToArray();
		w.W1zoom = zooms[0]; w.W2zoom = zooms[1]; w.W3zoom = zooms[2]; w.W4zoom = zooms[3]; w.W5zoom = zooms[4];
		// Only the first three worms are handed to Screen3.
		w.w1 = worms[0]; w.w2 = worms[1]; w.w3 = worms[2];
		screens[3].AddComponent<ScreenFour>();
	}

	/// <summary>
	/// Runs the lesson's opening to reach the worm screen: both animation events, then the tap that
	/// leaves the first screen. The 68.2 s wait covers the 63.1 s before screen 3 appears, plus 5
	/// s.
	/// </summary>
	void ToWorms() {
		Lesson();
		Host.Seconds(2);
		events.SendMessage("DisplayMaster");
		events.SendMessage("DisplayWandF");
		Host.Seconds(2.1f);
		Host.Click(512, 384);
		Host.Seconds(63.2f + 5);
	}

	[Fact]
	public void EarthwormLessonRunsFromTheDialoguesThroughTheWormsToTheInsects() {
		Lesson();
		Host.Frame();
		Assert.True(dialogues[0].isPlaying);
		Assert.False(events.ew.activeSelf);
		Host.Seconds(2);
		events.SendMessage("DisplayMaster");
		Assert.True(events.master2.activeSelf); Assert.False(events.currentMaster.activeSelf); Assert.True(events.text_ew.activeSelf);
		Assert.True(dialogues[1].isPlaying);
		events.SendMessage("DisplayWandF");
		Assert.True(events.ew.activeSelf); Assert.True(events.fly.activeSelf);
		// A tap made right after the earthworm and fly appear keeps the first screen. A tap 2 s
		// later moves to screen 2 and its dialogue.
		Host.Click(512, 384);
		Assert.True(screens[0].activeSelf);
		Host.Seconds(2);
		Host.Click(512, 384);
		Assert.True(screens[1].activeSelf); Assert.False(screens[0].activeSelf); Assert.True(dialogues[2].isPlaying);
		// Screen 3 is still off at 62.8 s and on at 63.1 s, with dialogue 3 playing.
		Host.Seconds(62.8f);
		Assert.False(screens[2].activeSelf);
		Host.Seconds(0.3f);
		Assert.True(screens[2].activeSelf); Assert.False(screens[1].activeSelf); Assert.True(dialogues[3].isPlaying);
		// The first worm tap, made while dialogue 3 plays, opens nothing. Five seconds later the
		// same tap zooms Worm1 and plays dialogue 4.
		Host.Click(worms[0]);
		Assert.False(zooms[0].activeSelf);
		Host.Seconds(5);
		Host.Click(worms[0]);
		Assert.True(zooms[0].activeSelf); Assert.True(dialogues[4].isPlaying); Assert.True(worms[2].activeInHierarchy);
		Host.Seconds(6);
		Assert.False(zooms[0].activeSelf);
		Host.Click(worms[2]);
		// During Worm3's zoom the worm container is hidden, which is why worms[0] is not active in
		// the hierarchy. It returns when the zoom closes 6 s later.
		Assert.True(zooms[2].activeSelf); Assert.False(worms[0].activeInHierarchy); Assert.True(dialogues[5].isPlaying);
		Host.Seconds(6);
		Assert.True(worms[0].activeInHierarchy);
		Host.Click(worms[4]);
		// Worm5 plays dialogue 6. Screen 4 replaces screen 3 between 7.9 s and 8.1 s later.
		Assert.True(dialogues[6].isPlaying);
		Host.Seconds(7.9f);
		Assert.False(screens[3].activeSelf);
		Host.Seconds(0.2f);
		Assert.True(screens[3].activeSelf); Assert.False(screens[2].activeSelf); Assert.True(dialogues[7].isPlaying);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void WormTappedBeforeWormOneStaysUntappableAfterWormOnesZoom() {
		ToWorms();
		Host.Click(worms[1]);
		// Worm2 tapped first still zooms. Worm1 tapped next turns off Worm3's collider during its
		// own zoom.
		Assert.True(zooms[1].activeSelf);
		Host.Seconds(6);
		Host.Click(worms[0]);
		Assert.False(worms[2].GetComponent<Collider2D>().enabled);
		Host.Seconds(6);
		Assert.False(zooms[0].activeSelf);
		// Once Worm1's zoom has closed, Worm2 no longer opens, while Worm3 does.
		Host.Click(worms[1]);
		Assert.False(zooms[1].activeSelf);
		Host.Click(worms[2]);
		Assert.True(zooms[2].activeSelf);
	}

	[Fact]
	public void AnimationEventsShowTextsArrowsAndTheNextButton() {
		var t = Objs("text1", "text2", "inst", "next", "arrow1", "arrow2", "arrow3");
		var a = Obj("a");
		a.AddComponent<TexDisplayScript>().Text1 = t[0];
		a.AddComponent<textDisplay>().Text1 = t[1];
		a.AddComponent<textDisCOA>().instText = t[2];
		a.AddComponent<DisplayNExt>().next = t[3];
		var b = Obj("b");
		var arrows = b.AddComponent<DisplayArrows>();
		arrows.arrow1 = t[4]; arrows.arrow2 = t[5]; arrows.arrow3 = t[6];
		var w = Objs("w1", "w2", "w3", "w4", "w5");
		var aw = b.AddComponent<AnimScriptWorms>();
		aw.w1 = w[0]; aw.w2 = w[1]; aw.w3 = w[2]; aw.w4 = w[3]; aw.w5 = w[4];
		Host.Frame();
		Assert.All(t.Concat(w), g => Assert.False(g.activeSelf));
		// Each animation event shows its own object at once. Arrow 2 follows 2 s after "display",
		// and arrow 3 waits for "display3".
		foreach (var e in new[] { "DisplayText", "displayText", "display", "DisplayNext" }) a.SendMessage(e);
		b.SendMessage("display");
		Assert.All(t.Take(5), g => Assert.True(g.activeSelf));
		Assert.False(t[5].activeSelf);
		Host.Seconds(2);
		Assert.True(t[5].activeSelf); Assert.False(t[6].activeSelf);
		b.SendMessage("display3");
		Assert.True(t[6].activeSelf);
		Host.Seconds(4.1f);
		// 6.1 s after the events, the first text has been hidden again while the second stays up.
		Assert.False(t[0].activeSelf); Assert.True(t[1].activeSelf);
	}

	// ---- videos ----
	[Fact]
	public void VideosPlaySnailEarthwormAndAntInOrderThenTheFourthScene() {
		MainCamera();
		var g = Obj("videos");
		var d = Enumerable.Range(0, 5).Select(i => Sound(g, 2)).ToArray();
		d[0].playOnAwake = true;
		var v = g.AddComponent<VideoScreenScript>();
		v.video1 = Obj("video1"); v.video2 = Obj("video2"); v.thirdAnt = Obj("thirdAnt");
		Tappable("Snail", 0, 0, 50, null, v.video1); Tappable("EarthWorm", 0, 0, 50, null, v.video2); Tappable("ant", 0, 0, 50, null, v.thirdAnt);
		v.SnailVideo = Off("snailVideo"); v.SnailVideo.AddComponent<Video2script>();
		v.EarthWormVideo = Off("ewVideo"); v.EarthWormVideo.AddComponent<NewBehaviourScript>();
		v.FourthScene = Obj("fourth"); v.antScreen = Obj("antScreen"); v.NextButton = Obj("nextButton");
		v.snailTapText = Obj("t1"); v.EwTapText = Obj("t2"); v.antTapText = Obj("t3");
		var swap = Obj("swap").AddComponent<video2snailOFF>();
		swap.Snail = Off("snail"); swap.Earthworm = Obj("earthworm");
		Host.Frame();
		Assert.True(swap.Snail.activeSelf); Assert.False(swap.Earthworm.activeSelf);
		// A centre tap during the 2 s narration starts no video. After that, the two taps show the
		// snail video, which closes itself 2 s later and moves to video2 and dialogue 1.
		Host.Click(512, 384);
		Assert.False(v.SnailVideo.activeSelf);
		Host.Seconds(2);
		Host.Click(512, 384);
		Host.Click(512, 384);
		Assert.True(v.SnailVideo.activeSelf);
		Host.Seconds(2);
		Assert.False(v.SnailVideo.activeSelf); Assert.True(v.video2.activeSelf); Assert.False(v.video1.activeSelf); Assert.True(d[1].isPlaying);
		Host.Click(512, 384);
		Assert.False(v.EarthWormVideo.activeSelf);
		Host.Seconds(2);
		Host.Click(512, 384);
		Host.Seconds(2);
		// The earthworm tap follows the same pattern, leading to the ant and dialogue 2. The ant
		// tap shows antScreen, and 10 s later the fourth scene takes over with dialogue 4.
		Assert.True(v.thirdAnt.activeSelf); Assert.False(v.video2.activeSelf); Assert.True(d[2].isPlaying);
		Host.Seconds(2);
		Host.Click(512, 384);
		Assert.True(v.antScreen.activeSelf); Assert.True(d[3].isPlaying);
		Host.Seconds(10);
		Assert.True(v.FourthScene.activeSelf); Assert.False(v.thirdAnt.activeSelf); Assert.True(d[4].isPlaying);
		// The two videos are requested by file name in the order they play.
		Assert.Equal(new[] { "Movie snail.mp4", "Movie earthworm.mp4" }, Host.requests);
		swap.SendMessage("onOFF");
		Assert.False(swap.Snail.activeSelf); Assert.True(swap.Earthworm.activeSelf);
	}

	// ---- card sort ----
	// Deck order C1..C9 turns up ob1, ob6, ob4, ob7, ob8, ob3, ob2, ob9, ob5; ob1-4 and ob8 are insects.
	static readonly int[] deck = { 1, 6, 4, 7, 8, 3, 2, 9, 5 };
	GameObject[] cards, obs;
	AudioSource[] insectSounds, wormSounds;
	GameObject sortScreen, afterSort;

	void CardSort() {
		MainCamera();
		hideMasterFungiDrag.activateClick = true; // Drag2's gate, raised before the sort begins
		sortScreen = Obj("sort"); afterSort = Off("after");
		// The drop zones lie apart from the slots the cards are sent to.
		var insects = Tappable("insects", 250, -100, 200, null, sortScreen);
		var worms = Tappable("worms", -250, -100, 200, null, sortScreen);
		// Index 0 of each pair plays on a right drop and index 1 on a wrong drop.
		insectSounds = new[] { Sound(insects, 1), Sound(insects, 1) };
		wormSounds = new[] { Sound(worms, 1), Sound(worms, 1) };
		var ic = insects.AddComponent<InsectCol>(); ic.current = sortScreen; ic.next = afterSort;
		var wc = worms.AddComponent<WormCollider>(); wc.current = sortScreen; wc.next = afterSort;
		var f = sortScreen.AddComponent<FlipCards>();
		// Cards and objects share the spot (-6, -334), size 60, which is screen (506, 50). Only
		// the top card shows at first.
		f.cards = cards = Enumerable.Range(1, 9).Select(i => Tappable("C" + i, -6, -334, 60, null, sortScreen)).ToArray();
		obs = Enumerable.Range(1, 9).Select(i => Tappable("ob" + i, -6, -334, 60, null, sortScreen)).ToArray();
		foreach (var o in obs) { o.AddComponent<Rigidbody2D>(); o.AddComponent<Drag2>(); o.AddComponent<DragRelease1>(); }
		f.InvertObjects = obs;
		Host.Frame();
	}

	static void Sort(bool toInsects) {
		// Tapping the stack turns the card and shows its object. The drag ends at screen (762,
		// 284), which is world (250, -100) on the insect zone, or at (262, 284), which is world
		// (-250, -100) on the worm zone.
		Host.Click(506, 50);
		Host.Drag(506, 50, toInsects ? 762 : 262, 284);
	}

	void SortFirst(int n) {
		for (int i = 0; i < n; i++) { Sort(deck[i] <= 4 || deck[i] == 8); Host.Seconds(0.6f); }
	}

	[Fact]
	public void CardSortPlacesEveryCardAndMovesOnAfterTheLast() {
		var server = Online();
		PlayerPrefs.SetString("std_id", "4");
		CardSort();
		Assert.True(cards[0].activeSelf); Assert.False(cards[1].activeSelf); Assert.False(obs[0].activeSelf);
		Host.Click(506, 50);
		// The first card turns up ob1. A right drop plays insect sound 0 and locks ob1, which
		// reaches its slot (-847, 305) 0.6 s later, and the second card appears.
		Assert.True(obs[0].activeSelf); Assert.False(cards[0].activeSelf);
		Host.Drag(506, 50, 762, 284);
		Assert.True(insectSounds[0].isPlaying); Assert.False(obs[0].GetComponent<Collider2D>().enabled);
		Host.Seconds(0.6f);
		Assert.Equal(new Vector3(-847, 305, 0), obs[0].transform.position);
		Assert.True(cards[1].activeSelf);
		for (int i = 1; i < 9; i++) { Sort(deck[i] <= 4 || deck[i] == 8); Host.Seconds(0.6f); }
		Assert.True(wormSounds[0].isPlaying);
		// The ninth card, ob5, is a worm and ends in its slot (528, 310). The after screen appears
		// 1.5 s later.
		Assert.Equal(new Vector3(528, 310, 0), obs[4].transform.position);
		Host.Seconds(1.5f);
		Assert.True(afterSort.activeSelf); Assert.False(sortScreen.activeSelf);
		Assert.Equal(0, FlipCards.count_mistakes);
		// With no mistakes, "9" is sent as q1 to score_invertebrates.php for std_id "4", and
		// "Tinv" is saved as 1.
		Assert.Equal("9", server.marks[("score_invertebrates.php", "4")]["q1"]);
		Assert.Equal(1, PlayerPrefs.GetInt("Tinv"));
	}

	[Fact]
	public void WrongDropCountsAMistakeAndSendsTheCardToItsGroupAndAReleaseOnEmptySpaceGoesBack() {
		CardSort();
		Host.Click(506, 50);
		// A release at screen (512, 684), which is world (0, 300) and outside both zones, sends
		// ob1 back to the stack.
		Host.Drag(506, 50, 512, 684);
		Host.Seconds(0.6f);
		Assert.Equal(new Vector3(-6, -334, 0), obs[0].transform.position);
		// The insect ob1 dropped on the worm zone plays the wrong sound and counts one mistake.
		// About 2 s later it is still placed in its insect slot, and the next card shows.
		Host.Drag(506, 50, 262, 284);
		Assert.True(wormSounds[1].isPlaying); Assert.False(insectSounds[0].isPlaying);
		Assert.Equal(1, FlipCards.count_mistakes);
		Host.Seconds(1.3f);
		Assert.False(cards[1].activeSelf);
		Host.Seconds(0.7f);
		Assert.Equal(new Vector3(-847, 305, 0), obs[0].transform.position);
		Assert.True(cards[1].activeSelf);
		Sort(false);
		Assert.False(wormSounds[0].isPlaying);
		Host.Seconds(0.6f);
		Sort(true);
		Assert.True(insectSounds[0].isPlaying);
		// The following drops add no mistake, so the count stays at 1.
		Assert.Equal(1, FlipCards.count_mistakes);
	}

	[Fact]
	public void LastCardDroppedOnTheInsectsStillEndsTheSort() {
		CardSort();
		SortFirst(8);
		Sort(true);
		// The last card, the worm ob5, dropped on the insects plays the wrong sound but still goes
		// to its worm slot and ends the sort.
		Assert.True(insectSounds[1].isPlaying);
		Host.Seconds(3);
		Assert.Equal(new Vector3(528, 310, 0), obs[4].transform.position);
		Assert.True(afterSort.activeSelf); Assert.False(sortScreen.activeSelf);
		Assert.Equal(1, FlipCards.count_mistakes);
		// Nine cards less the one mistake gives 8. It is saved as "Tin_marks1" while "Tinv" stays
		// 0, since no server is running.
		Assert.Equal(8, PlayerPrefs.GetFloat("Tin_marks1")); // kept offline for the next start
		Assert.Equal(0, PlayerPrefs.GetInt("Tinv", -1));
	}

	// ---- tomato game ----
	GameObject game, afterGame;
	/// <summary>
	/// dynamic lets one set of test code reach the same member names on HiddenCollider and
	/// HiddenCollider2; the names are bound at run time.
	/// </summary>
	dynamic[] rounds;

	void TomatoGame(float narration) {
		MainCamera();
		game = Obj("game"); afterGame = Off("after");
		Sound(game, narration).playOnAwake = true;
		Sound(game, 1);
		var tc = game.AddComponent<TomatoController>();
		game.AddComponent<ThrowingTomato>();
		tc.current = game; tc.next = afterGame;
		tc.round1 = Obj("round1", game); tc.round2 = Off("round2", game);
		// A trigger far to the left at (-1300, 408), on the items' line.
		var reset = Tappable("InitializeObjects", -1300, 408);
		reset.AddComponent<Rigidbody2D>(); reset.GetComponent<Collider2D>().isTrigger = true;
		rounds = new[] { Round(tc.round1, "Vertibrate", false), Round(tc.round2, "invertibrate", true) };
	}

	static dynamic Round(GameObject r, string tag, bool two) {
		// The trigger at (-6, 408) is where a thrown tomato meets an item passing along y 408.
		var hit = Tappable("throwPoint", -6, 408, 20, null, r);
		hit.GetComponent<Collider2D>().isTrigger = true;
		dynamic h = two ? hit.AddComponent<HiddenCollider2>() : (MonoBehaviour)hit.AddComponent<HiddenCollider>();
		h.Tomatoes1 = Pile(r); h.Tomatoes2 = Pile(r); h.tomatoSplash = Off("splash", r);
		// Twelve items start at (1334, 408), each tagged with the round's tag.
		h.mixItems = Enumerable.Range(0, 12).Select(i => Tappable("item", 1334, 408, 100, tag, r)).ToArray();
		foreach (GameObject i in h.mixItems) i.AddComponent<Initialize>();
		h.scoreText = Text(r); h.TomatoText = Text(r); h.Round1Text = Text(r); h.scoreText2 = Text(r);
		return h;
	}

	static TextMesh Text(GameObject r) { return Obj("text", r).AddComponent<TextMesh>(); }

	/// <summary>
	/// Each pile holds six tomatoes, T1 to T6, at y -300 and x -200 to 200. With two piles a round
	/// has 12 throws, matching tomatoCount.
	/// </summary>
	static GameObject Pile(GameObject r) {
		var p = Obj("pile", r);
		for (int i = 1; i <= 6; i++) {
			var t = Tappable("T" + i, i * 80 - 280, -300, 40, "tomato", p);
			t.GetComponent<Collider2D>().isTrigger = true;
			t.AddComponent<Rigidbody2D>(); t.AddComponent<Scoring>(); t.AddComponent<Scoring2>();
		}
		return p;
	}

	static GameObject Tomato(GameObject pile, int n) { return pile.transform.GetChild(n).gameObject; }

	[Fact]
	public void TomatoHitsInBothRoundsGoToTheMarksAndTheGameMovesOn() {
		TomatoGame(3);
		Host.Seconds(1);
		GameObject t = Tomato(rounds[0].Tomatoes1, 0);
		Host.Click(t);
		Host.Seconds(1);
		// A tomato tapped during the 3 s narration is not thrown and stays at y -300.
		Assert.Equal(-300f, t.transform.position.y);
		Host.Seconds(13);
		GameObject item = rounds[0].mixItems[0];
		Host.Click(t);
		Host.Seconds(0.6f);
		// The throw 14 s later hits the first item at the hit point. The item is destroyed, the
		// tomato is hidden, VertScore becomes 1 and the tomato count drops from 12 to 11.
		Assert.True(item == null); Assert.False(t.activeSelf);
		Assert.Equal(1, HiddenCollider.VertScore); Assert.Equal(11, HiddenCollider.tomatoCount);
		Assert.True(TomatoController.Splash.isPlaying); Assert.True(rounds[0].tomatoSplash.activeSelf);
		Host.Seconds(1);
		Assert.False(rounds[0].tomatoSplash.activeSelf);
		// Round 1 is still running when its twelfth item reaches (-6, 408). Ten seconds later
		// round 2 has replaced it.
		Host.Seconds(86); // the twelfth item has its turn before the round ends
		Assert.Equal(new Vector3(-6, 408, 0), rounds[0].mixItems[11].transform.position);
		Assert.True(rounds[0].gameObject.activeInHierarchy);
		Host.Seconds(10);
		Assert.True(rounds[1].gameObject.activeInHierarchy); Assert.False(rounds[0].gameObject.activeInHierarchy);
		Assert.Equal(new Vector3(1334, 357, 0), rounds[0].mixItems[1].transform.position);
		Host.Seconds(8.5f);
		Host.Click(Tomato(rounds[1].Tomatoes1, 0));
		Host.Seconds(0.6f);
		// A round 2 hit shows "1" in both score texts. When the game ends, both rounds' hits have
		// become vert 1 and invert 1.
		Assert.Equal("1", rounds[1].scoreText2.text);
		Assert.Equal("1", rounds[1].scoreText.text);
		Host.Seconds(70);
		Assert.True(afterGame.activeSelf); Assert.False(game.activeSelf);
		Assert.Equal(1f, marks_calc_fungy.vert); Assert.Equal(1f, marks_calc_fungy.invert);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TwelveMissesSwapThePileAtSixAndEndTheRoundWithoutScore() {
		TomatoGame(1);
		Host.Seconds(1.1f);
		for (int i = 0; i < 12; i++) {
			// After six throws the first pile is swapped for the second.
			if (i == 6) { Assert.False(rounds[0].Tomatoes1.activeSelf); Assert.True(rounds[0].Tomatoes2.activeSelf); }
			Host.Click(Tomato(i < 6 ? rounds[0].Tomatoes1 : rounds[0].Tomatoes2, i % 6));
			Host.Seconds(0.6f);
		}
		// After twelve misses no tomatoes are left. Round 2 starts within 2 s and VertScore stays
		// 0.
		Assert.Equal("0", rounds[0].TomatoText.text);
		Host.Seconds(2);
		Assert.True(rounds[1].gameObject.activeInHierarchy);
		Assert.Equal(0, HiddenCollider.VertScore);
	}

	// ---- invertebrate quiz ----
	MCQ1 q1; Mcq2 q2; TF tf;

	void Quiz() {
		MainCamera();
		var c = Obj("quiz");
		Sound(c, 2).playOnAwake = true; Sound(c, 1); Sound(c, 1);
		var mc = c.AddComponent<McqController>();
		mc.firstMcq = Obj("mcq1"); mc.SecondMcq = Obj("mcq2"); mc.TFOBJ = Obj("tf");
		q1 = mc.firstMcq.AddComponent<MCQ1>();
		q1.popup1 = Obj("p1"); q1.popup2 = Obj("p2"); q1.explanation1 = Off("exp1"); q1.explanation1wr = Obj("exp1wr");
		q1.CorrectAnswer = Text(mc.firstMcq);
		Answers(mc.firstMcq, "L3", "L4", "L5", "L6");
		q2 = mc.SecondMcq.AddComponent<Mcq2>();
		q2.popup1 = Obj("p3"); q2.popup2 = Obj("p4"); q2.exp2 = Off("exp2"); q2.exp2wr = Obj("exp2wr");
		q2.CorrectAnswer = Text(mc.SecondMcq);
		Answers(mc.SecondMcq, "M2L4", "M2L2", "M2L3", "M2L5");
		tf = mc.TFOBJ.AddComponent<TF>();
		tf.popup1 = Obj("p5"); tf.popup2 = Obj("p6"); tf.endScreens = Obj("summary"); tf.bgSCREEN = Obj("bg");
		tf.exp3 = Obj("exp3"); tf.exp3wr = Obj("exp3wr"); tf.tf = mc.TFOBJ;
		tf.CorrectAnswer = Text(mc.TFOBJ);
		// The true/false question's right answer is "False", placed first.
		Answers(mc.TFOBJ, "False", "True");
		Host.Frame();
	}

	/// <summary>The right answer first, at x -300, the others 200 apart.</summary>
	static void Answers(GameObject q, params string[] names) {
		for (int i = 0; i < names.Length; i++) Tappable(names[i], i * 200 - 300, 0, 100, null, q);
	}

	/// <summary>
	/// Screen x 212 + 200i is world x -300 + 200i, so i picks the answer in its order.
	/// </summary>
	static void Answer(int i) { Host.Click(212 + i * 200, 384); }

	[Fact]
	public void QuizMarksARightAnswerAMissThenRightAndAWrongTrueFalseThenShowsTheSummary() {
		Quiz();
		// A pick made during the narration is refused, and the explanation is still hidden 2.1 s
		// later. The next right pick plays the yes sound, and the explanation shows 2 s after it.
		Answer(0);
		Host.Seconds(2.1f);
		Assert.False(q1.explanation1.activeSelf);
		Answer(0);
		Assert.True(McqController.yesSound.isPlaying);
		Host.Seconds(2);
		Assert.True(q1.explanation1.activeSelf);
		Host.Seconds(6);
		Assert.True(q2.gameObject.activeSelf); Assert.False(q1.gameObject.activeSelf);
		Answer(3);
		// A wrong pick halves q3 to 0.5. A right pick made right away is refused, and 5 s later it
		// is taken.
		Assert.True(McqController.noSound.isPlaying); Assert.Equal(0.5f, marks_calc_fungy.q3);
		Answer(0);
		Assert.False(McqController.yesSound.isPlaying);
		Host.Seconds(5);
		Answer(0);
		Host.Seconds(8);
		Assert.True(tf.gameObject.activeSelf); Assert.False(q2.gameObject.activeSelf);
		Answer(1);
		// A single wrong true/false pick sets q4 straight to 0. The right answer is shown at size
		// 50 four seconds later, and the summary 8 s after that.
		Assert.Equal(0f, marks_calc_fungy.q4);
		Host.Seconds(4);
		Assert.True(tf.exp3wr.activeSelf); Assert.Equal(50, tf.CorrectAnswer.fontSize);
		Host.Seconds(8);
		Assert.True(tf.endScreens.activeSelf); Assert.False(tf.gameObject.activeSelf); Assert.False(tf.bgSCREEN.activeSelf);
		Assert.Equal(1f, marks_calc_fungy.q2); Assert.Equal(0.5f, marks_calc_fungy.q3);
	}

	[Fact]
	public void TwoWrongPicksLeaveNoMarkAndShowTheRightAnswer() {
		Quiz();
		Host.Seconds(2);
		Answer(2);
		Host.Seconds(5);
		Answer(3);
		// A second wrong pick sets the mark to 0. The correct answer turns blue and the
		// wrong-answer explanation shows 4 s later.
		Assert.Equal(0f, marks_calc_fungy.q2);
		Host.Seconds(4);
		Assert.True(q1.explanation1wr.activeSelf); Assert.Equal(Color.blue, q1.CorrectAnswer.color);
		Host.Seconds(4);
		Assert.True(q2.gameObject.activeSelf);
		Answer(1);
		Host.Seconds(5);
		Answer(2);
		Assert.Equal(0f, marks_calc_fungy.q3);
		Host.Seconds(4);
		Assert.Equal(50, q2.CorrectAnswer.fontSize);
		Host.Seconds(2);
		Answer(3); // the answer is shown: a further pick takes nothing
		Assert.Equal(0f, marks_calc_fungy.q3);
		Host.Seconds(2);
		Answer(0);
		Host.Seconds(12);
		Assert.True(tf.endScreens.activeSelf); Assert.False(tf.exp3wr.activeSelf);
		// The right true/false answer keeps q4 at 1, and the summary replaces the explanation.
		Assert.Equal(1f, marks_calc_fungy.q4);
	}
}
