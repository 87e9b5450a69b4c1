/*
 * Drives the menu scene through tapped buttons and checks panels, labels and PlayerPrefs after
 * each step. Named, Shown and Label look objects up by name in Engine.All, so a panel that is
 * inactive can still be checked. Option changes show in PlayerPrefs right after the tap. A later
 * menu and level started with Scenes.Start read them back. Each test begins with Play.Scene, which
 * wipes them. Exit, quit, play and the level buttons are checked through Application's quit and
 * level request fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// First throws when no object has the name, which fails the test instead of returning null.
	/// </summary>
	static GameObject Named (string name) { return Engine.All.First(g => g.name == name); }
	static bool Shown (string name) { return Named(name).activeInHierarchy; }
	static string Label (string name) { return Named(name).guiText.text; }

	[Fact]
	public void OptionsAreKeptInPlayerPrefsForTheNextScene ()
	{
		Play.Scene("menu");
		Play.Run("wait 0.1");
		Assert.True(Shown("MenuPanel"));
		Assert.False(Shown("OptionsPanel"));
		// Play.Scene deleted all PlayerPrefs, so these axis values and quality 0 are written by
		// the menu itself during the 0.1 s wait.
		Assert.Equal(100, PlayerPrefs.GetFloat("elejex"));
		Assert.Equal(-100, PlayerPrefs.GetFloat("elejey"));
		Assert.Equal("Baja", Label("QualityLabel"));
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Play.Run("tap OptionsButton");
		Assert.True(Shown("OptionsPanel"));
		Assert.False(Shown("MenuPanel"));
		// Subtitles is a toggle: the first tap stores 1 and the next stores 0.
		Play.Run("tap Language", "tap Subtitles");
		Assert.Equal(1, PlayerPrefs.GetInt("subti"));
		Play.Run("tap Subtitles");
		Assert.Equal(0, PlayerPrefs.GetInt("subti"));
		Play.Run("tap Controls");
		Assert.Equal("joy horizontal +", Label("AxisXLabel"));
		// Each axis tap flips the sign of its stored value, elejex 100 to -100 and elejey -100 to
		// 100. The label's sign and colour follow the new value.
		Play.Run("tap AxisX", "tap AxisY");
		Assert.Equal(-100, PlayerPrefs.GetFloat("elejex"));
		Assert.Equal(100, PlayerPrefs.GetFloat("elejey"));
		Assert.Equal("joy horizontal -", Label("AxisXLabel"));
		Assert.Equal(Color.magenta, Named("AxisXLabel").guiText.color);
		Assert.Equal("joy vertical +", Label("AxisYLabel"));
		Assert.Equal(Color.green, Named("AxisYLabel").guiText.color);
		// Two Quality taps step from level 0 to 2, which the label shows as Alta.
		Play.Run("tap Graphics", "tap Quality", "tap Quality");
		Assert.Equal("Alta", Label("QualityLabel"));
		Assert.Equal(2, PlayerPrefs.GetInt("Quality"));
		Play.Run("tap Particles");
		Assert.Equal(1, PlayerPrefs.GetInt("Particulas"));
		Assert.Equal(Color.green, Named("ParticlesLabel").guiText.color);
		Play.Run("tap Back");
		Assert.True(Shown("MenuPanel"));
		Assert.False(Shown("GraphicsPanel"));
		Assert.Empty(Engine.Errors);

		// the next scenes keep them: the menu shows the stored quality and axis, the level's camera turns the other way
		Scenes.Start("menu");
		Play.Run("wait 0.1");
		Assert.Equal(("Alta", "joy horizontal -", -100f), (Label("QualityLabel"), Label("AxisXLabel"), PlayerPrefs.GetFloat("elejex")));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Scenes.Start("level");
		Play.Run("hold CameraJoystick 60 0 1");
		// With elejex at -100, one second to the right turns the camera to 300 degrees yaw.
		// PauseTests gets 60 from the pivot with elejex at 100.
		Assert.Equal(300, Scenes.Find("MainCamera").transform.eulerAngles.y, 0);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void MenuTextsComeFromLanguageXml ()
	{
		Play.Scene("menu");
		Play.Run("wait 0.1");
		// Keys comon1..6 and credi1..6 feed labels Como1..6 and Credi1..6. The literal checks
		// below pin the actual text, so a wrong language file fails even when lookup and label
		// agree.
		for (int i = 1; i <= 6; i++) {
			Assert.Equal(LanguageManager.GetText("comon" + i), Label("Como" + i));
			Assert.Equal(LanguageManager.GetText("credi" + i), Label("Credi" + i));
		}
		Assert.Equal("Jugar", Label("PlayLabel"));
		Assert.Equal("Reiniciar", Label("RestartLabel"));
		Assert.Equal("Joystick izquierdo: mueve a la chica.", Label("Como1"));
		Assert.Equal("¡Gracias por jugar!", Label("Credi6"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlayLoadsItsLevelExitShowsTheConfirmationCancelHidesItQuitQuits ()
	{
		Play.Scene("menu");
		Play.Run("wait 0.1");
		Assert.False(Shown("Cancel"));
		Play.Run("tap Exit");
		Assert.True(Shown("Cancel") && Shown("Quit"));
		Play.Run("tap Cancel");
		Assert.False(Shown("Cancel") || Shown("Quit"));
		// Escape opens the same confirmation that Exit does.
		Play.Run("key escape");
		Assert.True(Shown("Quit"));
		Play.Run("tap Quit");
		Assert.True(Application.quitRequested);
		Assert.Contains("quit", Play.Printed);
		Assert.Empty(Engine.Errors);

		Play.Scene("menu");
		// Starting at timeScale 0 shows that Play sets it back to 1 as well as requesting level 3.
		Time.timeScale = 0;
		Play.Run("tap Play");
		Assert.Equal(3, Application.levelRequested);
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NoticeOptionGroupLevelButtonsAndBackToTheGame ()
	{
		Play.Scene("menu");
		Play.Run("wait 0.1", "tap Notice");
		Assert.False(Shown("NoticeBoard"));
		Assert.True(Shown("LevelMas") && Shown("BackToGame"));
		// Clearing muestroOpt on the OptionGroup's OptionMenu hides all three buttons within 0.1
		// s, and setting it back brings them back.
		Named("OptionGroup").GetComponent<OptionMenu>().muestroOpt = false;
		Play.Run("wait 0.1");
		Assert.False(Shown("LevelMas") || Shown("LevelMenos") || Shown("BackToGame"));
		Named("OptionGroup").GetComponent<OptionMenu>().muestroOpt = true;
		Play.Run("wait 0.1", "tap LevelMas");
		Assert.Equal(2, Application.levelRequested);
		Assert.Empty(Engine.Errors);
		// Each pair is a command and the level it must request: LevelMenos gives 0 and BackToGame
		// gives 3. Each starts from a freshly loaded menu.
		foreach (var run in new[] { new object[] { "tap LevelMenos", 0 }, new object[] { "tap BackToGame", 3 } }) {
			Play.Scene("menu");
			Play.Run((string)run[0]);
			Assert.Equal(run[1], Application.levelRequested);
			Assert.Empty(Engine.Errors);
		}
	}
}
