using System.Linq;
using UnityEngine;
using Xunit;

public class StoryTests
{
	static GameObject Find (string name) { return Engine.All.First(g => g.name == name); }

	static string[] Subtitles ()
	{
		return Play.Printed.Where(p => p.StartsWith("Subtitle: ")).Select(p => p.Substring(10)).ToArray();
	}

	[Fact]
	public void IntroFilmTellsItsLinesMovesTheCameraAndLoadsTheLevel ()
	{
		Play.Scene("intro");
		Camera film = Scenes.Find("FilmCamera").camera;
		Animator player = Scenes.Find("Player").GetComponent<Animator>();
		Play.Run("wait 1");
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
		Assert.Null(Application.levelRequested);
		Play.Run("wait 1.5");
		Assert.Equal(2, Application.levelRequested);
		Assert.Equal(1, PlayerPrefs.GetInt("Nivel"));
		// every line in order, those longer than the line rewrapped at spaces
		string[] shown = Subtitles();
		Assert.Equal(Enumerable.Range(1, 29).Select(i => LanguageManager.GetText("intro" + i)),
			shown.Select(s => s.Replace('\n', ' ')).Distinct());
		Assert.All(shown.Last(s => s.Contains('\n')).Split('\n'), l => Assert.InRange(l.Length, 1, 48));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void IntroSkipAndSubtitleSetting ()
	{
		Play.Scene("intro");
		Assert.Equal(8, Find("Subtitle").layer);
		Play.Run("wait 30", "tap Skip");
		Assert.Equal(2, Application.levelRequested);
		Assert.Equal(1, PlayerPrefs.GetInt("Nivel"));
		PlayerPrefs.SetInt("subti", 1);
		Assert.True(Scenes.Start("intro"));
		Assert.Equal(0, Find("Subtitle").layer);
		Assert.Empty(Engine.Errors);
	}
}
