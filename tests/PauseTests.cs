/*
 * Checks the level scene's pause menu, camera controls, escape handling and the settings the level
 * applies at start. Level recreates the PlayerPrefs the main menu would leave and then reloads the
 * scene so those values are read at startup. SecondFinger builds a two-touch frame by hand to show
 * a button still works while the joystick is held. Pausing is recognised by timeScale 0.01 and the
 * Marco texture being enabled. Resuming must put timeScale back to 1.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
	/// <summary>The level on the PlayerPrefs that the main menu leaves.</summary>
	static void Level (int quality = 0, int particles = 0)
	{
		// Play.Scene wipes PlayerPrefs first, and only then are the menu's values written.
		// Scenes.Start must come after the writes, or the scene would start on empty prefs.
		Play.Scene("level");
		PlayerPrefs.SetInt("Quality", quality);
		PlayerPrefs.SetInt("Particulas", particles);
		PlayerPrefs.SetFloat("elejex", 100);
		PlayerPrefs.SetFloat("elejey", -100);
		Assert.True(Scenes.Start("level"));
		Play.Run("wait 0.1");
	}

	static bool Shown (string name) { return Scenes.Find(name).activeInHierarchy; }

	/// <summary>A frame where a finger stays on the joystick and a second one begins on NAME.</summary>
	static void SecondFinger (string name)
	{
		// Finger 0 stays still on the joystick while finger 1 begins on the target. The touches
		// are cleared after one frame, so the Began phase is seen exactly once.
		Input.touches = new[] {
			new Touch { fingerId = 0, position = Host.Centre(Scenes.Find("Joystick").guiTexture), phase = TouchPhase.Stationary },
			new Touch { fingerId = 1, position = Host.Centre(Scenes.Find(name).guiTexture), phase = TouchPhase.Began } };
		Host.Frames(1);
		Input.touches = new Touch[0];
	}

	[Fact]
	public void PauseMenuPanelsSettingsAndResume ()
	{
		Play.Scene("level");
		Play.Run("tap PauseButton");
		// Pausing slows time to 0.01 rather than stopping it.
		Assert.Equal(0.01f, Time.timeScale);
		Assert.True(Scenes.Find("Marco").guiTexture.enabled);
		Assert.False(Scenes.Find("GameController").guiText.enabled);
		Assert.True(Shown("PauseMenu") && Shown("MenuPanel") && !Shown("OptionsPanel"));
		Assert.False(Shown("CameraButton"));
		Play.Run("tap OptionsButton", "tap LanguageButton", "tap SubtitlesButton");
		Assert.Equal(1, PlayerPrefs.GetInt("subti"));
		Play.Run("tap ControlsButton", "tap AxisXButton", "tap AxisYButton");
		Assert.Equal(-100, PlayerPrefs.GetFloat("elejex"));
		Assert.Equal(100, PlayerPrefs.GetFloat("elejey"));
		GUIText x = Scenes.Find("AxisXText").guiText, y = Scenes.Find("AxisYText").guiText;
		Assert.Equal(("joy horizontal -", Color.magenta), (x.text, x.color));
		Assert.Equal(("joy vertical +", Color.green), (y.text, y.color));
		Play.Run("tap GraphicsButton", "tap QualityButton", "tap ParticlesButton");
		// Prefs were wiped, so quality starts at 0 and one tap gives 1, shown as Media.
		Assert.Equal(("Media", 1), (Scenes.Find("QualityText").guiText.text, PlayerPrefs.GetInt("Quality")));
		Assert.Equal((1, Color.green), (PlayerPrefs.GetInt("Particulas"), Scenes.Find("ParticlesText").guiText.color));
		// The graphics changes also print a notice that the scene must be restarted to apply them.
		Assert.Contains("PauseController: Debes reiniciar la escena para aplicar cambios", Play.Printed);
		Play.Run("tap BackButton");
		Assert.True(Shown("MenuPanel") && !Shown("OptionsPanel") && !Shown("GraphicsPanel"));
		Play.Run("tap ResumeButton", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		// Resuming must also clear the static DesactivarPausa.Ocupado flag.
		Assert.False(Scenes.Find("Marco").guiTexture.enabled || Shown("MenuPanel") || DesactivarPausa.Ocupado);
		Assert.True(Shown("CameraButton") && Scenes.Find("GameController").guiText.enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HowToPlayGuideQuitAndTutorial ()
	{
		Level();
		Play.Run("tap PauseButton", "tap HowToPlayButton");
		Assert.True(Shown("HowToPlayPanel") && Shown("MenuPanel"));
		Assert.Equal(LanguageManager.GetText("comon6"), Scenes.Find("HowToPlayLine6").guiText.text);
		Play.Run("tap GuideButton");
		// Opening the guide from the pause menu runs time at normal speed again.
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Guide") && !Shown("PauseButton") && !Shown("HowToPlayPanel"));
		Play.Run("tap Guide", "wait 0.1");
		Assert.True(!Shown("Guide") && Shown("PauseButton"));
		Play.Run("tap PauseButton", "tap QuitButton");
		// Quit requests level 1. The scene is rebuilt with Level before the next path.
		Assert.Equal(1, Application.levelRequested);
		Level();
		Play.Run("tap PauseButton", "tap HowToPlayButton", "tap TutorialButton");
		// The default 9 proves that Tutorial actually writes Nivel as 0, alongside requesting
		// level 2 at timeScale 1.
		Assert.Equal((2, 1f, 0), ((int)Application.levelRequested, Time.timeScale, PlayerPrefs.GetInt("Nivel", 9)));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CameraJoystickFollowsTheAxisPrefs ()
	{
		Level();
		Transform pivot = Scenes.Find("CameraPivot").transform;
		Play.Run("hold CameraJoystick 60 0 1");
		// With elejex at 100, one second of full right deflection turns the pivot 60 degrees. This
		// is the sign the menu test reverses.
		Assert.Equal(60, pivot.eulerAngles.y, 1);
		Level();
		pivot = Scenes.Find("CameraPivot").transform;
		Play.Run("hold CameraJoystick 0 60 0.5");
		// Half a second of vertical deflection with elejey at -100 pitches the pivot to 310
		// degrees.
		Assert.Equal(310, pivot.eulerAngles.x, 0);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CameraButtonStepsTheModes ()
	{
		Level();
		Transform cam = Scenes.Find("MainCamera").transform, player = Scenes.Find("Player").transform;
		var zoom = (ZoomCameraPenelope)cam.GetComponent(typeof(ZoomCameraPenelope));
		var smooth = (ZoomCam2)cam.GetComponent(typeof(ZoomCam2));
		GUITexture button = Scenes.Find("CameraButton").guiTexture;
		Vector3 before = cam.position;
		Play.Run("tap CameraButton");
		// Each tap steps CamMode 1, 2, 0 and back to 1. Mode 1 enables ZoomCameraPenelope, turns
		// the button red and moves the camera about 4 units.
		Assert.Equal((1, true, false, Color.red), (PlayerPrefs.GetInt("CamMode"), zoom.enabled, smooth.enabled, button.color));
		Assert.Equal(4, Vector3.Distance(before, cam.position), 1);
		// The 2 s wait lets ZoomCam2 settle the camera at the player's local point (0, 3, -3).
		Play.Run("tap CameraButton", "wait 2");
		Assert.Equal((2, false, true, Color.green), (PlayerPrefs.GetInt("CamMode"), zoom.enabled, smooth.enabled, button.color));
		Assert.Equal(0, Vector3.Distance(player.TransformPoint(0, 3, -3), cam.position), 1);
		Play.Run("tap CameraButton");
		Assert.Equal((0, false, false, Color.blue), (PlayerPrefs.GetInt("CamMode"), zoom.enabled, smooth.enabled, button.color));
		// In mode 0 both components are off and the camera faces the player, so the dot product is
		// about 1.
		Assert.Equal(1, Vector3.Dot(cam.forward, (player.position - cam.position).normalized), 3);
		Play.Run("tap CameraButton");
		Assert.Equal((1, true), (PlayerPrefs.GetInt("CamMode"), zoom.enabled));
		// a second finger, the first on the joystick: the camera button, then the pause button
		SecondFinger("CameraButton");
		// Mode 1 plus one tap gives 2, so the second finger was handled while the first held the
		// joystick.
		Assert.Equal(2, PlayerPrefs.GetInt("CamMode"));
		SecondFinger("PauseButton");
		Assert.True(Time.timeScale == 0.01f && Scenes.Find("Marco").guiTexture.enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EscapePausesAndResumes ()
	{
		Level();
		Play.Run("key escape");
		Assert.True(Time.timeScale == 0.01f && Shown("EscapeMenuText"));
		Play.Run("key escape");
		Assert.True(Time.timeScale == 1 && !Shown("EscapeMenuText"));
		// a finger held on the escape button pauses once
		Play.Run("hold EscapeButton 0 0 0.1");
		Assert.Equal(0.01f, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SettingsAppliedWhenTheLevelStarts ()
	{
		Level();
		// Quality 0 and particles 0 give mobile shaders, no fog, embers or smoke, and a cull
		// distance of 40 on layer 8.
		Assert.Equal("Mobile/Bumped Diffuse", Scenes.Find("Wall").renderer.material.shader.name);
		Assert.False(Shown("AtmosFog") || Scenes.Find("Embers").GetComponent<ParticleEmitter>().emit || Scenes.Find("Smoke").particleSystem.enableEmission);
		Assert.Equal(40, Camera.main.layerCullDistances[8]);
		Assert.Equal(new Rect(0, 0, 960, 640), Scenes.Find("ScreenEdge").guiTexture.GetScreenRect());
		Assert.Equal(1, Scenes.Find("ScreenFit").transform.localScale.y);
		Assert.True(Scenes.Find("Fader").guiTexture.enabled);
		// After one second the fader is disabled with alpha 0.
		Play.Run("wait 1");
		Assert.False(Scenes.Find("Fader").guiTexture.enabled);
		Assert.Equal(0, Scenes.Find("Fader").guiTexture.color.a);
		Screen.width = 1024; Screen.height = 768;
		// The finally block restores 960x640 so later tests and assertions see the usual screen
		// size.
		try { Level(2, 1); } finally { Screen.width = 960; Screen.height = 640; }
		Assert.Equal("Bumped Diffuse", Scenes.Find("Floor").renderer.material.shader.name);
		Assert.True(Shown("AtmosFog") && Scenes.Find("Embers").GetComponent<ParticleEmitter>().emit && Scenes.Find("Smoke").particleSystem.enableEmission);
		// A 1024x768 screen gives ScreenFit a y scale of 0.889, where 960x640 gave 1.
		Assert.Equal(0.889f, Scenes.Find("ScreenFit").transform.localScale.y, 3);
		Assert.Empty(Engine.Errors);
	}
}
