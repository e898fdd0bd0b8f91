using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J21 earthworm lesson, J22 videos, J23 card sort, J24 tomato game, J25 invertebrate quiz.</summary>
public class InvertebrateTests : World {
	public InvertebrateTests() {
		FirstScreenScript.SetScreen2 = ScreenTwo.SetScreen3 = Screen3.setInsectsScene = false;
		FlipCards.count_mistakes = 0; FlipCards.mistake = false;
		HiddenCollider.tomatoCount = HiddenCollider2.tomatoCount2 = 12;
		HiddenCollider.VertScore = HiddenCollider.InVertScore = HiddenCollider2.VertScore = HiddenCollider2.InVertScore = 0;
		marks_calc_fungy.q2 = marks_calc_fungy.q3 = marks_calc_fungy.q4 = 1;
		marks_calc_fungy.invert = marks_calc_fungy.vert = 0;
	}

	static GameObject Off(string name, GameObject parent = null) { var g = Obj(name, parent); g.SetActive(false); return g; }

	// ---- J21 ----
	GameObject[] screens, worms, zooms;
	AudioSource[] dialogues;
	animationEventScript events;

	void Lesson() {
		MainCamera();
		var l = Obj("lesson");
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
		worms = Enumerable.Range(1, 5).Select(i => Tappable("Worm" + i, i * 100 - 300, 0, 50, null, w.WormContainer)).ToArray();
		zooms = Enumerable.Range(1, 5).Select(i => Off("zoom" + i, screens[2])).ToArray();
		w.W1zoom = zooms[0]; w.W2zoom = zooms[1]; w.W3zoom = zooms[2]; w.W4zoom = zooms[3]; w.W5zoom = zooms[4];
		w.w1 = worms[0]; w.w2 = worms[1]; w.w3 = worms[2];
		screens[3].AddComponent<ScreenFour>();
	}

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
		Host.Click(512, 384);
		Assert.True(screens[0].activeSelf);
		Host.Seconds(2);
		Host.Click(512, 384);
		Assert.True(screens[1].activeSelf); Assert.False(screens[0].activeSelf); Assert.True(dialogues[2].isPlaying);
		Host.Seconds(62.8f);
		Assert.False(screens[2].activeSelf);
		Host.Seconds(0.3f);
		Assert.True(screens[2].activeSelf); Assert.False(screens[1].activeSelf); Assert.True(dialogues[3].isPlaying);
		Host.Click(worms[0]);
		Assert.False(zooms[0].activeSelf);
		Host.Seconds(5);
		Host.Click(worms[0]);
		Assert.True(zooms[0].activeSelf); Assert.True(dialogues[4].isPlaying); Assert.True(worms[2].activeInHierarchy);
		Host.Seconds(6);
		Assert.False(zooms[0].activeSelf);
		Host.Click(worms[2]);
		Assert.True(zooms[2].activeSelf); Assert.False(worms[0].activeInHierarchy); Assert.True(dialogues[5].isPlaying);
		Host.Seconds(6);
		Assert.True(worms[0].activeInHierarchy);
		Host.Click(worms[4]);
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
		Assert.True(zooms[1].activeSelf);
		Host.Seconds(6);
		Host.Click(worms[0]);
		Assert.False(worms[2].GetComponent<Collider2D>().enabled);
		Host.Seconds(6);
		Assert.False(zooms[0].activeSelf);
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
		foreach (var e in new[] { "DisplayText", "displayText", "display", "DisplayNext" }) a.SendMessage(e);
		b.SendMessage("display");
		Assert.All(t.Take(5), g => Assert.True(g.activeSelf));
		Assert.False(t[5].activeSelf);
		Host.Seconds(2);
		Assert.True(t[5].activeSelf); Assert.False(t[6].activeSelf);
		b.SendMessage("display3");
		Assert.True(t[6].activeSelf);
		Host.Seconds(4.1f);
		Assert.False(t[0].activeSelf); Assert.True(t[1].activeSelf);
	}

	// ---- J22 ----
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
		Assert.True(v.thirdAnt.activeSelf); Assert.False(v.video2.activeSelf); Assert.True(d[2].isPlaying);
		Host.Seconds(2);
		Host.Click(512, 384);
		Assert.True(v.antScreen.activeSelf); Assert.True(d[3].isPlaying);
		Host.Seconds(10);
		Assert.True(v.FourthScene.activeSelf); Assert.False(v.thirdAnt.activeSelf); Assert.True(d[4].isPlaying);
		Assert.Equal(new[] { "Movie snail.mp4", "Movie earthworm.mp4" }, Host.requests);
		swap.SendMessage("onOFF");
		Assert.False(swap.Snail.activeSelf); Assert.True(swap.Earthworm.activeSelf);
	}

	// ---- J23 ----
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
		insectSounds = new[] { Sound(insects, 1), Sound(insects, 1) };
		wormSounds = new[] { Sound(worms, 1), Sound(worms, 1) };
		var ic = insects.AddComponent<InsectCol>(); ic.current = sortScreen; ic.next = afterSort;
		var wc = worms.AddComponent<WormCollider>(); wc.current = sortScreen; wc.next = afterSort;
		var f = sortScreen.AddComponent<FlipCards>();
		f.cards = cards = Enumerable.Range(1, 9).Select(i => Tappable("C" + i, -6, -334, 60, null, sortScreen)).ToArray();
		obs = Enumerable.Range(1, 9).Select(i => Tappable("ob" + i, -6, -334, 60, null, sortScreen)).ToArray();
		foreach (var o in obs) { o.AddComponent<Rigidbody2D>(); o.AddComponent<Drag2>(); o.AddComponent<DragRelease1>(); }
		f.InvertObjects = obs;
		Host.Frame();
	}

	static void Sort(bool toInsects) {
		Host.Click(506, 50);
		Host.Drag(506, 50, toInsects ? 762 : 262, 284);
	}

	void SortFirst(int n) {
		for (int i = 0; i < n; i++) { Sort(deck[i] <= 4 || deck[i] == 8); Host.Seconds(0.6f); }
	}

	[Fact]
	public void CardSortPlacesEveryCardAndMovesOnAfterTheLast() {
		CardSort();
		Assert.True(cards[0].activeSelf); Assert.False(cards[1].activeSelf); Assert.False(obs[0].activeSelf);
		Host.Click(506, 50);
		Assert.True(obs[0].activeSelf); Assert.False(cards[0].activeSelf);
		Host.Drag(506, 50, 762, 284);
		Assert.True(insectSounds[0].isPlaying); Assert.False(obs[0].GetComponent<Collider2D>().enabled);
		Host.Seconds(0.6f);
		Assert.Equal(new Vector3(-847, 305, 0), obs[0].transform.position);
		Assert.True(cards[1].activeSelf);
		for (int i = 1; i < 9; i++) { Sort(deck[i] <= 4 || deck[i] == 8); Host.Seconds(0.6f); }
		Assert.True(wormSounds[0].isPlaying);
		Assert.Equal(new Vector3(528, 310, 0), obs[4].transform.position);
		Host.Seconds(1.5f);
		Assert.True(afterSort.activeSelf); Assert.False(sortScreen.activeSelf);
		Assert.Equal(0, FlipCards.count_mistakes);
	}

	[Fact]
	public void WrongDropCountsAMistakeAndSendsTheCardToItsGroupAndAReleaseOnEmptySpaceGoesBack() {
		CardSort();
		Host.Click(506, 50);
		Host.Drag(506, 50, 512, 684);
		Host.Seconds(0.6f);
		Assert.Equal(new Vector3(-6, -334, 0), obs[0].transform.position);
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
		Assert.Equal(1, FlipCards.count_mistakes);
	}

	[Fact]
	public void LastCardDroppedOnTheInsectsStillEndsTheSort() {
		CardSort();
		SortFirst(8);
		Sort(true);
		Assert.True(insectSounds[1].isPlaying);
		Host.Seconds(3);
		Assert.Equal(new Vector3(528, 310, 0), obs[4].transform.position);
		Assert.True(afterSort.activeSelf); Assert.False(sortScreen.activeSelf);
		Assert.Equal(1, FlipCards.count_mistakes);
	}
}
