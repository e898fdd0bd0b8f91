/*
 * Tests the opening sequence, the pause toggle and the escape-to-quit dialog. Each test builds
 * bare scene objects, attaches main, Play_pause or Session, and checks what shows as simulated
 * time runs. The intro timers, counted from scene start, are: scene 1 until about 17 s, scene 3 by
 * 49.1 s, scene 4 by 54.1 s and the planet by 59.6 s.
 */
using UnityEngine;
using Xunit;

/// <summary>Intro, pause, quit dialog.</summary>
public class ShellTests : World {
	main Intro(out GameObject[] scenes, out GameObject planet, out GameObject playpause) {
		MainCamera();
		scenes = Objs("scene1", "scene2", "scene3", "scene4");
		for (int i = 1; i < 4; i++) scenes[i].SetActive(false);
		planet = Obj("planet"); planet.SetActive(false);
		playpause = Tappable("playpause", -400, 300);
		playpause.AddComponent<Play_pause>();
		var m = Obj("intro").AddComponent<main>();
		m.scene1 = scenes[0]; m.scene2 = scenes[1]; m.scene3 = scenes[2]; m.scene4 = scenes[3];
		m.planet = planet; m.playpause = playpause;
		// Skip sits at world (400, −300) and is tapped at (912, 84).
		Tappable("skip", 400, -300);
		return m;
	}

	[Fact]
	public void IntroShowsFourScenesOnTheirTimersThenThePlanet() {
		Intro(out var s, out var planet, out var playpause);
		Host.Seconds(16.9f);
		Assert.True(s[0].activeSelf);
		Host.Seconds(0.2f);
		Assert.False(s[0].activeSelf); Assert.True(s[1].activeSelf);
		Host.Seconds(32);
		Assert.True(s[2].activeSelf);
		Host.Seconds(5);
		Assert.True(s[3].activeSelf);
		Host.Seconds(5.5f);
		Assert.False(s[3].activeSelf); Assert.False(playpause.activeSelf); Assert.True(planet.activeSelf);
	}

	[Fact]
	public void SkipHidesEveryIntroSceneAndStopsTheTimers() {
		Intro(out var s, out var planet, out _);
		Host.Seconds(1);
		Host.Click(912, 84);
		Assert.True(planet.activeSelf);
		foreach (var scene in s) Assert.False(scene.activeSelf);
		Host.Seconds(60);
		foreach (var scene in s) Assert.False(scene.activeSelf);
	}

	[Fact]
	public void PauseTapFreezesTimersAndIgnoresTapsUntilTappedAgain() {
		Intro(out var s, out var planet, out _);
		Host.Seconds(1);
		// (112, 684) is playpause at world (−400, 300).
		Host.Click(112, 684);
		Assert.True(Play_pause.pause_bool);
		Assert.True(AudioListener.pause);
		Host.Click(912, 84);
		Assert.False(planet.activeSelf);
		Host.Seconds(30);
		Assert.True(s[0].activeSelf);
		Host.Click(112, 684);
		Assert.False(Play_pause.pause_bool);
		Assert.Equal(1, Time.timeScale);
		// 1 s before the pause plus 16 s after it passes scene 1's 17 s mark, so the 30 s spent
		// paused are not counted.
		Host.Seconds(16);
		Assert.False(s[0].activeSelf);
	}

	Session QuitDialog(out GameObject confirm) {
		MainCamera();
		// The dialog is a prefab; on Escape, Session shows its clone, named confirm(Clone).
		confirm = Host.Prefab(Obj("confirm"));
		Tappable("yes", -100, 0, 50, "yes", confirm);
		Tappable("no", 100, 0, 50, "no", confirm);
		var session = Obj("session").AddComponent<Session>();
		session.confirm = confirm;
		Host.Frame();
		Host.Key(KeyCode.Escape);
		Host.Frame();
		return session;
	}

	[Fact]
	public void EscapeOpensTheDialogAndYesQuits() {
		QuitDialog(out _);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.NotNull(GameObject.Find("confirm(Clone)"));
		// (412, 234) lands on yes in the shown dialog.
		Host.Click(412, 234);
		Assert.Contains("Quit", Host.requests);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NoResumesAndRemovesTheDialog() {
		QuitDialog(out _);
		Host.Click(612, 234);
		Assert.Null(GameObject.Find("confirm(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.DoesNotContain("Quit", Host.requests);
	}
}
