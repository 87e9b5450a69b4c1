/*
 * Plays the level scene and checks what the player can use and do: the battery that powers the
 * torch and the top view, the lever that needs a key and the wall button that gives one, the trap
 * lasers and their exit, hugging a wall and sliding along the floor. The static helpers look the
 * game controller, its HUD text and its HashIDs up anew on each use, so they follow every
 * Play.Scene reload, including those inside a loop. HUD lines are compared with
 * LanguageManager.GetText for their key rather than with fixed strings.
 */
using UnityEngine;
using Xunit;

public class ItemsTests
{
	static ControllerGameSimple Game { get { return Scenes.Find("GameController").GetComponent<ControllerGameSimple>(); } }
	static string Hud { get { return Scenes.Find("GameController").guiText.text; } }
	static string Say (string key) { return LanguageManager.GetText(key); }
	static HashIDs Hash { get { return Scenes.Find("GameController").GetComponent<HashIDs>(); } }

	[Fact]
	public void BatteryTorchAndTopViewSpendEnergy ()
	{
		Play.Scene("level");
		Light torch = Scenes.Find("Torch").light;
		var buttonA = Scenes.Find("ButtonA").GetComponent<ControllerGUIButton>();
		GUIText energy = Scenes.Find("EnergyText").guiText;
		// Tapping B before any battery gives nothing: energy stays 0, the energy label shows the
		// energi text and the HUD the ingame1 hint, which is cleared by 3.1 s.
		Play.Run("tap ButtonB");
		Assert.Equal(0, Game.energia);
		Assert.Equal(Say("energi"), energy.text);
		Assert.Equal(Say("ingame1"), Hud);
		Play.Run("wait 3.1");
		Assert.Equal("", Hud);
		// Two seconds forward reach the battery: the count reads 1/2 and ButtonA becomes usable;
		// half a second later the battery is gone and power reads 100%.
		Play.Run("hold Joystick 0 60 2");
		Assert.Equal("Bateria : 1/2", Hud);
		Assert.True(buttonA.enabled);
		Play.Run("wait 0.5");
		Assert.Null(Scenes.Find("Battery"));
		Assert.Equal("Power: 100%", energy.text);
		// Five seconds of torch take 10 points, from 100 to 90, about 2 a second.
		Play.Run("tap ButtonB", "wait 5");
		Assert.True(torch.enabled && torch.GetComponent<LensFlare>().enabled);
		Assert.Equal("Power: 90%", energy.text);
		// One second of top view takes the energy to 85, which after rounding to whole units means
		// 84.5 to 85.5; the torch is off and the fog thins from 0.015 to 0.005.
		Play.Run("tap ButtonA", "wait 1");
		Assert.True(Scenes.Find("TopCamera").activeSelf);
		Assert.False(Scenes.Find("MainCamera").activeSelf);
		Assert.Equal(0.005f, RenderSettings.fogDensity);
		Assert.False(torch.enabled);
		Assert.Equal(85, Game.energia, 0);
		Play.Run("tap ButtonA");
		Assert.True(Scenes.Find("MainCamera").activeSelf);
		Assert.Equal(0.015f, RenderSettings.fogDensity);
		// After 18 s with both the top view and the torch on, both have gone off and the main
		// camera is back.
		Play.Run("tap ButtonA", "tap ButtonB", "wait 18");
		Assert.True(Scenes.Find("MainCamera").activeSelf);
		Assert.False(Scenes.Find("TopCamera").activeSelf);
		Assert.False(torch.enabled);
		Play.Run("hold Joystick 0 60 1.5");
		// Walking on 1.5 s leaves ButtonA disabled again.
		Assert.False(buttonA.enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LeverWantsTheKeyAndAWallButtonGivesOne ()
	{
		Play.Scene("level");
		GameObject player = Scenes.Find("Player"), lever = Scenes.Find("Lever"), cam = Scenes.Find("LeverCamera");
		var door = Scenes.Find("Door").GetComponent<Animator>();
		var inventory = player.GetComponent<PlayerInventory>();
		var move = player.GetComponent<CameraRelativeControlExt>();
		// Pressing B at the lever without the key brings up the lever camera at depth 2 but leaves
		// the door shut, and 2.9 s later the HUD shows the ingame6 hint.
		Play.Run("hold Joystick -60 60 4.24", "tap ButtonB");
		Assert.True(cam.activeSelf);
		Assert.Equal(2, cam.camera.depth);
		Assert.False(door.GetBool(Hash.openBool));
		Play.Run("wait 2.9");
		Assert.Equal(Say("ingame6"), Hud);
		Assert.True(Scenes.Find("GameController").guiText.enabled && Scenes.Find("CameraButton").activeSelf);
		// the key, then back to the lever
		Play.Run("hold Joystick 90 -60 5.41", "tap ButtonB");
		Assert.Equal(Say("ingame2"), Hud);
		Assert.True(inventory.hasKey);
		AudioSource keySound = Scenes.Find("Key").audio;
		// The key object is removed within 0.6 s, and its sound played once.
		Play.Run("wait 0.6");
		Assert.Null(Scenes.Find("Key"));
		Assert.Single(keySound.oneShots);
		// Back at the lever with the key: the door opens with one sound, she is placed at the
		// lever's third child and its Bajo flag is set.
		Play.Run("hold Joystick -90 60 5.41", "tap ButtonB");
		Assert.Equal(Say("ingame5"), Hud);
		Assert.Equal(MisEstados.EnPalanca, move.MisEstados);
		Assert.True(door.GetBool(Hash.openBool));
		Assert.Single(door.GetComponent<AudioSource>().oneShots);
		Assert.Equal(lever.transform.GetChild(2).position, player.transform.position);
		Assert.True(lever.GetComponent<Animator>().GetBool(Hash.BajoBool));
		// Sending EndPalan finishes the lever: the key is spent, DesactivarPausa.Ocupado is
		// cleared and she returns to EnPose.
		Play.Run("send Player EndPalan");
		Assert.False(inventory.hasKey || DesactivarPausa.Ocupado);
		Assert.Equal(MisEstados.EnPose, move.MisEstados);
		// the wall button past the lever gives a key
		Play.Run("hold Joystick 0 60 2");
		Assert.False(cam.activeSelf);
		// Walking off turns the lever camera off with its depth back to 1.
		Assert.Equal(1, cam.camera.depth);
		Play.Run("tap ButtonB");
		Assert.Equal(MisEstados.EnBotones, move.MisEstados);
		Assert.Equal(Say("ingame5"), Hud);
		Assert.True(player.GetComponent<Animator>().GetBool(Hash.BotonesBool));
		Assert.True(inventory.hasKey && DesactivarPausa.Ocupado);
		Play.Run("send Player EndBoton");
		Assert.Equal(MisEstados.EnPose, move.MisEstados);
		Assert.False(DesactivarPausa.Ocupado);
		// Pressing B one second further on only shows the ingame1 hint and leaves her in EnPose.
		Play.Run("hold Joystick 0 60 1", "tap ButtonB");
		Assert.Equal(Say("ingame1"), Hud);
		Assert.Equal(MisEstados.EnPose, move.MisEstados);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TrapShowsItsLasersAndItsExitHidesThemAndClosesTheDoor ()
	{
		Play.Scene("level");
		GameObject a = Scenes.Find("TrapLaserA"), b = Scenes.Find("TrapLaserB");
		var door = Scenes.Find("Door").GetComponent<Animator>();
		Play.Run("wait 0.1");
		Assert.False(a.activeSelf || b.activeSelf);
		// The door is opened straight through its animator, not through the lever.
		door.SetBool(Hash.openBool, true);
		// Walking in through the open door shows both lasers and the ingame4 hint, which is gone
		// three seconds later.
		Play.Run("hold Joystick 0 -60 1.2");
		Assert.True(a.activeSelf && b.activeSelf);
		Assert.Equal(Say("ingame4"), Hud);
		Play.Run("wait 3");
		Assert.Equal("", Hud);
		// 1.8 s further reach the exit, which hides both lasers and shuts the door with one sound.
		Play.Run("hold Joystick 0 -60 1.8");
		Assert.False(a.activeSelf || b.activeSelf);
		Assert.False(door.GetBool(Hash.openBool));
		Assert.Single(door.GetComponent<AudioSource>().oneShots);
		// a hidden trap laser does not kill, a shown one does
		Play.Run("hold Joystick 60 0 0.45", "hold Joystick 0 60 1.2");
		Assert.Equal(100, Scenes.Find("Player").GetComponent<PlayerHealth>().health);
		Play.Run("hold Joystick -60 60 0.4", "hold Joystick 0 -60 0.3");
		Assert.Equal(0, Scenes.Find("Player").GetComponent<PlayerHealth>().health);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WallHugKeepsThePlayerOnTheWallUntilLetGo ()
	{
		Play.Scene("level");
		GameObject shadow = Scenes.Find("PlayerShadow");
		Transform player = shadow.transform.parent;
		var move = player.GetComponent<CameraRelativeControlExt>();
		var buttonC = Scenes.Find("ButtonC").GetComponent<ControllerGUIButton>();
		// 1.5 s toward the wall enable ButtonC; tapping it sets the Pared flag, hides her shadow
		// and turns her to a yaw of 0.
		Play.Run("hold Joystick -60 0 1.5");
		Assert.True(buttonC.enabled);
		Play.Run("tap ButtonC");
		Assert.True(player.GetComponent<Animator>().GetBool(Hash.ParedBool));
		Assert.False(shadow.activeSelf);
		Assert.Equal(MisEstados.EnPared, move.MisEstados);
		Assert.Equal(0, player.eulerAngles.y, 2);
		// Half a second of stick slides her along the wall to x -18.2 while z stays at -2.
		Play.Run("hold Joystick 60 0 0.5");
		Assert.Equal(-18.2f, player.position.x, 3);
		Assert.Equal(-2, player.position.z, 1);
		Play.Run("tap ButtonC");
		Assert.Equal(MisEstados.EnPose, move.MisEstados);
		Assert.True(shadow.activeSelf);
		// Tapping C again and walking off for 2 s leave no wall state behind: the button is
		// disabled and both wall flags are false.
		Play.Run("tap ButtonC", "hold Joystick -60 0 2");
		Assert.False(buttonC.enabled || move.enPared || move.activePared);
		Assert.Equal(MisEstados.EnPose, move.MisEstados);
		Assert.True(shadow.activeSelf);
		// the other three walls: the stick moves her 1.2 along each
		foreach (string walk in new[] { "-22.5 -60 4.27", "-45 -60 5", "-67.5 -60 6.02" }) {
			Play.Scene("level");
			Play.Run("hold Joystick " + walk, "tap ButtonC");
			player = Scenes.Find("Player").transform;
			Vector3 at = player.position;
			Play.Run("hold Joystick 60 0 0.3");
			Assert.Equal(MisEstados.EnPared, player.GetComponent<CameraRelativeControlExt>().MisEstados);
			// Each walk starts from a new load; 0.3 s of stick moves her 1.2 along the wall, about
			// 4 units a second.
			Assert.Equal(1.2f, Vector3.Distance(at, player.position), 2);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FloorSlideSlowsTimeUnderTheSlideCamera ()
	{
		Play.Scene("level");
		Transform player = Scenes.Find("Player").transform;
		var move = player.GetComponent<CameraRelativeControlExt>();
		var capsule = player.GetComponent<CharacterController>();
		Play.Run("hold Joystick 60 60 2.5");
		Assert.True(Scenes.Find("ButtonC").GetComponent<ControllerGUIButton>().enabled);
		Vector3 at = player.position;
		// Holding C for 0.2 s starts the slide: time runs at 0.15 of normal and the state is
		// EnDesliz.
		Play.Run("play Player Base Layer.Locomotion", "hold ButtonC 0 0 0.2");
		Assert.Equal(0.15f, Time.timeScale);
		Assert.Equal(MisEstados.EnDesliz, move.MisEstados);
		// After ReduceCol and 0.1 s she has moved more than 1 along her forward, a slide camera
		// clone at height 18 looks at her, and the capsule is 3.2 high.
		Play.Run("send Player ReduceCol", "wait 0.1");
		Assert.True(Vector3.Dot(player.position - at, player.forward) > 1);
		Transform cam = Scenes.Find("CameraDesliz(Clone)").transform;
		Assert.Equal(18, cam.position.y, 3);
		Assert.True(Vector3.Angle(player.position - cam.position, cam.forward) < 1);
		Assert.Equal(3.2f, capsule.height);
		// Stop puts time back to 1 and her back in EnPose; the slide camera is gone within 0.5 s,
		// and IncreaseCol sets the capsule height to 7.48.
		Play.Run("send Player Stop");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(MisEstados.EnPose, move.MisEstados);
		Play.Run("wait 0.5");
		Assert.Null(Scenes.Find("CameraDesliz(Clone)"));
		Play.Run("send Player IncreaseCol");
		Assert.Equal(7.48f, capsule.height);
		Assert.Empty(Engine.Errors);
	}
}
