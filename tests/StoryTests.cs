/*
 * Plays the intro film and the tutorial through timed waits, taps and joystick holds, and checks
 * cameras, enemies, level requests and Nivel. Subtitles come from Play.Printed, which keeps every
 * printed line prefixed "Subtitle: ". The tests compare those, with line breaks turned into
 * spaces, against LanguageManager keys in order. Waits add up, so a change to any scripted
 * duration shifts every check after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	static GameObject Find (string name) { return Engine.All.First(g => g.name == name); }

	static string[] Subtitles ()
	{
		// The prefix "Subtitle: " is 10 characters long, so Substring(10) leaves only the text.
		return Play.Printed.Where(p => p.StartsWith("Subtitle: ")).Select(p => p.Substring(10)).ToArray();
	}

	[Fact]
	public void IntroFilmTellsItsLinesMovesTheCameraAndLoadsTheLevel ()
	{
		Play.Scene("intro");
		Camera film = Scenes.Find("FilmCamera").camera;
		Animator player = Scenes.Find("Player").GetComponent<Animator>();
		Play.Run("wait 1");
		// The player's animator is held at speed 0.001 during the opening.
		Assert.Equal(0.001f, player.speed);
		Assert.False(Find("Skip").activeSelf);
		Play.Run("wait 29");	// SmoothMove4: the camera rests where SmoothMove3 ended
		Assert.Equal(Find("Step3").transform.position, film.transform.position);
		Assert.Equal(-2, film.depth);
		Assert.True(Find("TurningCamera").camera.enabled);
		Assert.True(Find("Skip").activeSelf);
		Assert.Equal(0.5f, player.speed);
		Play.Run("wait 8");
		Assert.Equal(2, film.depth);
		Assert.False(Find("Draugar").GetComponent<EnemyAI>().enabled);
		Play.Run("wait 49");	// SmoothMove8
		Assert.True(Find("Draugar").GetComponent<EnemyAI>().enabled);
		Assert.Equal(new Vector3(94.9f, 0, -0.62f), player.transform.position);
		Play.Run("wait 63");
		// At 1 + 29 + 8 + 49 + 63 = 150 s nothing is requested yet, and by 151.5 s level 2 is.
		Assert.Null(Application.levelRequested);
		Play.Run("wait 1.5");
		Assert.Equal(2, Application.levelRequested);
		Assert.Equal(1, PlayerPrefs.GetInt("Nivel"));
		// every line in order, those longer than the line rewrapped at spaces
		string[] shown = Subtitles();
		// Distinct drops repeats, so each line counts once and they must appear exactly in the
		// order intro1 to intro29.
		Assert.Equal(Enumerable.Range(1, 29).Select(i => LanguageManager.GetText("intro" + i)),
			shown.Select(s => s.Replace('\n', ' ')).Distinct());
		// Every row of the last wrapped subtitle must be between 1 and 48 characters long.
		Assert.All(shown.Last(s => s.Contains('\n')).Split('\n'), l => Assert.InRange(l.Length, 1, 48));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IntroSkipAndSubtitleSetting ()
	{
		Play.Scene("intro");
		// With subti unset, the Subtitle object sits on layer 8, and setting subti to 1 moves it
		// to layer 0.
		Assert.Equal(8, Find("Subtitle").layer);
		Play.Run("wait 30", "tap Skip");
		Assert.Equal(2, Application.levelRequested);
		Assert.Equal(1, PlayerPrefs.GetInt("Nivel"));
		PlayerPrefs.SetInt("subti", 1);
		Assert.True(Scenes.Start("intro"));
		Assert.Equal(0, Find("Subtitle").layer);
		Assert.Empty(Engine.Errors);
	}

	static void Says (string key) { Assert.Equal(LanguageManager.GetText(key), Scenes.Find("Subtitle").guiText.text.Replace('\n', ' ')); }

	/// <summary>
	/// Unity's bool conversion makes a missing object false. Objects without a GUITexture fall back
	/// to their GUIText.
	/// </summary>
	static bool Shown (string name) { GameObject g = Scenes.Find(name); return g && (g.guiTexture ? g.guiTexture.enabled : g.guiText.enabled); }

	[Fact]
	public void TutorialStepsRunAsThePlayerWalksIntoTheMarker ()
	{
		Play.Scene("tutorial");
		Transform marker = Find("Marker").transform;
		Play.Run("wait 0.5");
		Says("tuto1");
		Assert.False(Shown("ButtonA") || Shown("ButtonB") || Shown("ButtonC"));
		// Walking down for a second reaches the first marker. The marker then moves to its next
		// spot and the battery appears.
		Play.Run("hold Joystick 0 -60 1");
		Says("tuto4");
		Assert.True(Scenes.Find("TutorialBattery"));
		Assert.Equal(new Vector3(-34.6f, 1.3f, -23), marker.position);
		// The walk left and then down reaches the battery, which raises power to 100% and the
		// counter to 1/3.
		Play.Run("hold Joystick -60 0 3.46", "hold Joystick 0 -60 1.3");
		Assert.Equal("Power: 100%", Scenes.Find("EnergyText").guiText.text);
		Assert.Equal("Bateria : 1/3", Scenes.Find("GameController").guiText.text);
		Play.Run("tap ButtonB", "wait 3");
		Says("tuto5");
		Assert.True(Shown("ButtonB") && Scenes.Find("Torch").light.enabled);
		Assert.False(Shown("ButtonA"));
		Play.Run("wait 0.5");
		Says("tuto6");
		Play.Run("wait 3.6");
		Says("tuto7");
		Play.Run("tap ButtonA");
		Assert.True(Scenes.Find("TopCamera").activeSelf);
		Play.Run("tap ButtonA");
		Assert.True(Scenes.Find("MainCamera").activeSelf && !Scenes.Find("TopCamera").activeSelf);
		Play.Run("wait 3.6");
		Says("tuto9");
		// Scaffold and Crates have been removed by the time tuto9 shows.
		Assert.False(Scenes.Find("Scaffold") || Scenes.Find("Crates"));
		Assert.Equal(new Vector3(-5.1f, 3.4f, -25.8f), marker.position);
		Play.Run("hold Joystick 60 0 2.95", "hold Joystick 0 -60 0.28");
		Says("tuto10");
		Assert.True(Shown("ButtonC"));
		// the wall before the next marker: hugged with C, the player slides along it into the marker
		var move = Scenes.Find("Player").GetComponent<CameraRelativeControlExt>();
		// C is tapped against the wall, which puts the player in the EnPared state. Holding left
		// then slides the player to x 58.6, where tuto11 starts.
		Play.Run("hold Joystick 60 0 6.37", "hold Joystick 0 60 1.3", "tap ButtonC", "hold Joystick -60 0 1.6");
		Assert.Equal(MisEstados.EnPared, move.MisEstados);
		Assert.Equal(58.6f, move.transform.position.x, 3);
		Says("tuto11");
		Assert.False(Scenes.Find("Crates2"));
		Assert.True(Scenes.Find("TutorialKey"));
		Play.Run("tap ButtonC", "hold Joystick 0 60 1.2", "hold Joystick -60 0 1.9", "tap ButtonB");
		Says("tuto12");
		Assert.Equal(LanguageManager.GetText("ingame2"), Scenes.Find("GameController").guiText.text);
		GameObject enemy = Scenes.Find("TutorialDraugar");
		Assert.True(enemy.GetComponent<EnemyAI>().enabled && enemy.GetComponent<EnemySight>().enabled);
		Play.Run("wait 0.5");
		Assert.False(Scenes.Find("TutorialKey"));
		// tuto12 stays up for 11 s after its step and then gives way to tuto13.
		Play.Run("wait 10.5");
		Says("tuto12");
		Play.Run("wait 1");
		Says("tuto13");
		// Nothing is requested 11 s after tuto13, but one second later level 5 is.
		Play.Run("wait 11");
		Assert.Null(Application.levelRequested);
		Play.Run("wait 1");
		Assert.Equal(5, Application.levelRequested);
		// tuto2, tuto3 and tuto8 never appear on this path.
		Assert.Equal(new[] { 1, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }.Select(i => LanguageManager.GetText("tuto" + i)),
			Subtitles().Select(s => s.Replace('\n', ' ')).Distinct());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TutorialHidesItsHintsWhileBusyAndSkips ()
	{
		Play.Scene("tutorial");
		string[] hud = { "Subtitle", "Backdrop", "TutorialPause", "Next" };
		// Sending TocaBotones to the player hides every hint, and EndBoton brings them back.
		Play.Run("wait 0.5", "send Player TocaBotones", "wait 0.1");
		Assert.DoesNotContain(hud, Shown);
		Play.Run("send Player EndBoton", "wait 0.1");
		Assert.All(hud, n => Assert.True(Shown(n)));
		Play.Run("tap Skip");
		Assert.Equal(2, Application.levelRequested);
		// Skipping the tutorial stores Nivel 2, where skipping the intro stores 1.
		Assert.Equal(2, PlayerPrefs.GetInt("Nivel"));
		Assert.Empty(Engine.Errors);
	}
}
