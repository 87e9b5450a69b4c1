/*
 * Runs the demos scene and checks the scene menu, a GUI button under a touch, the frame-rate
 * counter, a shot against a wall and two cameras against exact drawn text, printed lines and
 * positions. Each test loads the scene with Play.Scene, moves it on with Play.Run commands or
 * direct Input and Host.Frames calls, and reads components found by object name through
 * Scenes.Find. Every test ends by asserting that Engine.Errors is empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DemoTests
{
	[Fact]
	public void SceneMenuListsEightScenesAndLoadsTheThirdByName ()
	{
		Play.Scene("demos");
		Play.Run("wait 0.02");
		var menu = (ControllerMenu)Scenes.Find("SceneMenu").GetComponent(typeof(ControllerMenu));
		Assert.Same(menu.skinIPhone4, GUI.skin);
		// Both spellings are matched because a level name in this menu is spelled Joystik, as the
		// request asserted below shows, while captions read Joystick.
		var buttons = GUI.drawn.Where(s => s.Contains("Joystik") || s.Contains("Joystick")).ToList();
		Assert.Equal(8, buttons.Count);
		Assert.StartsWith("button \"Dynamic Joystick - Touch Visible - Linear - No Button\" (x:96.00, y:185.60", buttons[2]);
		Play.Run("click 480 430");
		// The request must be this one string of index and name, which only LoadLevel(string)
		// stores; LoadLevel(int) would leave an int here.
		Assert.Equal("3 DemoSceneDynamicJoystikTouchVisibleNoExtraButton", Application.levelRequested);
		// One more frame lets the menu draw after the request: the buttons give way to the Loading
		// label.
		Engine.Frame();
		Assert.DoesNotContain(GUI.drawn, s => s.Contains("Joystick"));
		Assert.Contains(GUI.drawn, s => s.StartsWith("label \"Loading...\""));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void SceneMenuTakesTheSmallSkinOnANarrowScreen ()
	{
		Screen.width = 480;
		// Screen.width is static and shared by every test, so finally puts it back to 960 even
		// when loading throws.
		try { Play.Scene("demos"); Play.Run("wait 0.02"); } finally { Screen.width = 960; }
		Assert.Same(((ControllerMenu)Scenes.Find("SceneMenu").GetComponent(typeof(ControllerMenu))).skinIPhone3, GUI.skin);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GuiButtonIsDrawnAndButtonStatusFollowsTheTouch ()
	{
		Play.Scene("demos");
		Rect r = Scenes.Find("ButtonA").guiTexture.GetScreenRect();
		// A touch five pixels inside the button's screen rect, in phase Began, held for one frame
		// and then lifted.
		Input.touches = new[] { new Touch { position = new Vector2(r.x + 5, r.y + 5), phase = TouchPhase.Began } };
		Host.Frames(1);
		Input.touches = new Touch[0];
		Assert.Contains("button \"ESO ES TODO\" (x:19.20, y:576.00, width:192.00, height:48.00)", GUI.drawn);
		Assert.Contains(GUI.drawn, s => s.StartsWith("label \"A: Pressed B:  -  C:  -  D: None\""));
		var debug = (GUIDebug)Scenes.Find("GUIDebug").GetComponent(typeof(GUIDebug));
		Assert.Equal("Pressed", debug.getStatusOfButton(debug.guiTextureTransformButtonA));
		Host.Frames(1);
		Assert.Equal(" - ", debug.getStatusOfButton(debug.guiTextureTransformButtonA));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FpsCounterShowsTheAverageEveryHalfSecondAndNeedsAGuiText ()
	{
		Play.Scene("demos");
		GUIText text = Scenes.Find("FPS").guiText;
		// At 60 frames a second, 0.45 s is 27 frames, short of the half-second interval, so the
		// text is still empty; the 0.1 s more passes it.
		Play.Run("wait 0.45");
		Assert.Equal("", text.text);
		Play.Run("wait 0.1");
		Assert.Equal("Fps : 60.00 LoD : " + QualitySettings.shadowDistance, text.text);
		Assert.Contains("FramesPerSecond needs a GUIText component!", Play.Printed);
		Assert.False(((Behaviour)Scenes.Find("FPSWithoutText").GetComponent(typeof(FramesPerSecond))).enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ShotAtTheWallPrintsTheDotOfShotAndReflection ()
	{
		Play.Scene("demos");
		Play.Run("wait 0.02");
		int before = Play.Printed.Count;
		Play.Run("click 480 640");
		Assert.Equal(new[] { "-400" }, Play.Printed.Skip(before));
		Play.Run("click 10 320");
		Assert.Equal(before + 1, Play.Printed.Count);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void OrbitingCamerasGoRoundTheirTargetAndTurnAwayFromABox ()
	{
		Play.Scene("demos");
		Transform orbit = Scenes.Find("OrbitCamera").transform, target = Scenes.Find("OrbitTarget").transform;
		Transform turning = Scenes.Find("TurningCamera").transform, pivot = Scenes.Find("TurningPivot").transform;
		Vector3 start = orbit.position - target.position;
		Play.Run("wait 1");
		// After one second the start offset from the target has turned 36 degrees about the
		// vertical axis with its length kept, to two decimals, and the camera still faces the
		// target.
		Assert.Equal(0, Vector3.Distance(target.position + Quaternion.Euler(0, 36, 0) * start, orbit.position), 2);
		Assert.Equal(0, Vector3.Angle(orbit.forward, target.position - orbit.position), 1);
		// 180 degrees a second, 3 a frame, until the box leaves the forward ray (dist 2) after three
		Assert.Equal(9, turning.eulerAngles.x, 2);
		// While it tilts, the turning camera keeps its distance of 5 from the pivot.
		Assert.Equal(5, Vector3.Distance(turning.position, pivot.position), 3);
		Assert.Empty(Engine.Errors);
	}
}
