// The host's scenes: each is built from the real classes with the fields that a scene file would set.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		{ "level", Level },
		{ "menu", Menu },
		{ "intro", Intro },
		{ "tutorial", Tutorial },
		{ "demos", Demos },
	};
	public static IEnumerable<string> Names { get { return scenes.Keys; } }

	/// <summary>Builds the scene on an empty world and starts it; false for an unknown name.</summary>
	public static bool Start (string name)
	{
		Action build;
		if (!scenes.TryGetValue(name, out build)) return false;
		Engine.Reset();
		build();
		Engine.Begin();
		if (name == "level" || name == "tutorial") Find("Player").SendMessage("Levantada");
		return true;
	}

	public static GameObject Find (string name) { return GameObject.Find(name); }

	// --- builders ---

	static GameObject Obj (string name, Vector3 position, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = position;
		if (tag != null) go.tag = tag;
		return go;
	}

	static T Add<T> (GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>A GUITexture at a viewport position, its size a fraction of the screen.</summary>
	static GUITexture Tex (string name, float x, float y, float w, float h, GameObject parent = null)
	{
		GameObject go = Obj(name, new Vector3(x, y, 0), parent);
		go.transform.localScale = new Vector3(w, h, 1);
		go.transform.position = new Vector3(x, y, 0);
		return Add<GUITexture>(go);
	}

	static GUIText Text (string name, float x, float y, GameObject parent = null)
	{
		return Add<GUIText>(Obj(name, new Vector3(x, y, 0), parent));
	}

	static ControllerGUIButton Button (string name, float x, float y, GameObject target, string down, string held = null)
	{
		var b = Add<ControllerGUIButton>(Tex(name, x, y, 0.1f, 0.15f).gameObject);
		b.target = target; b.messageTouchDown = down; b.messageTouchHeld = held;
		return b;
	}

	static T Zone<T> (string name, Vector3 position, Vector3 size, string tag = null) where T : Component
	{
		GameObject go = Obj(name, position, null, tag);
		var box = Add<BoxCollider>(go);
		box.size = size; box.isTrigger = true;
		return Add<T>(go);
	}

	// --- the level ---

	/// <summary>The level: the GameController, lights, fader, the player with her joysticks, cameras,
	/// torch and buttons, and the lever with its door.</summary>
	static void Level ()
	{
		Application.SetLevel(3, "Level");
		RenderSettings.fogDensity = 0.015f;

		GameObject gc = Obj("GameController", Vector3.zero, null, Tags.gameController);
		Add<HashIDs>(gc);
		Add<AudioSource>(gc).volume = 0.3f;
		GameObject panic = Obj("PanicMusic", Vector3.zero);
		Add<AudioSource>(panic).volume = 0;
		var sighting = Add<LastPlayerSighting>(gc);
		sighting.secondari = panic;
		Add<GUIText>(gc);
		var game = Add<ControllerGameSimple>(gc);

		GameObject alarm = Obj("AlarmLight", new Vector3(0, 10, 0), null, Tags.alarm);
		Add<Light>(alarm);
		Add<AlarmLight>(alarm);
		Add<Light>(Obj("MainLight", new Vector3(0, 20, 0), null, Tags.mainLight)).intensity = sighting.lightHighIntensity;
		GUITexture fader = Tex("Fader", 0.5f, 0.5f, 1, 1);
		fader.tag = Tags.fader;
		fader.color = Color.black;
		Add<SceneFadeInOut>(fader.gameObject);

		// the player
		GameObject player = Obj("Player", Vector3.zero, null, Tags.player);
		var cc = Add<CharacterController>(player);
		cc.height = 7.48f; cc.center = new Vector3(0, 3.8f, 0); cc.radius = 1;
		Add<Animator>(player);
		Add<AudioSource>(player);
		Add<PlayerInventory>(player);
		GameObject shadow = Obj("PlayerShadow", Vector3.zero, player);
		GameObject neck = Obj("Neck", new Vector3(0, 6, 0), Obj("NeckParent", new Vector3(0, 5, 0), player));
		GameObject sparks = Obj("Sparks", Vector3.zero, player);
		sparks.SetActive(false);
		var health = Add<PlayerHealth>(player);
		health.sombra = shadow; health.cuello = neck.transform; health.chispas = sparks;
		health.mitexto = Text("StrangleText", 0.5f, 0.5f);
		health.sutexto = Tex("StrangleBackdrop", 0.5f, 0.5f, 0.6f, 0.2f);
		var move = Add<CameraRelativeControlExt>(player);
		move.misombra = shadow;

		// joysticks, the camera pivot with the follow camera, the other cameras
		var joystick = Add<JoystickCircle>(Tex("Joystick", 0.12f, 0.18f, 0.1f, 0.15f).gameObject);
		var camJoystick = Add<JoystickCircle>(Tex("CameraJoystick", 0.88f, 0.18f, 0.1f, 0.15f).gameObject);
		GameObject pivot = Obj("CameraPivot", new Vector3(0, 0, 0));
		var follow = Add<FollowTransformExt>(pivot);
		follow.targetTransform = player.transform; follow.joystickToControl = camJoystick;
		GameObject main = Obj("MainCamera", new Vector3(0, 12, -18), pivot, "MainCamera");
		main.transform.rotation = Quaternion.Euler(30, 0, 0);
		var mainCam = Add<Camera>(main);
		GameObject top = Obj("TopCamera", new Vector3(0, 60, 0));
		top.transform.rotation = Quaternion.Euler(90, 0, 0);
		var topCam = Add<Camera>(top);
		GameObject side = Obj("SideCamera", new Vector3(30, 5, 0));
		side.transform.rotation = Quaternion.Euler(0, -90, 0);
		var sideCam = Add<Camera>(side);
		side.SetActive(false);
		move.joystickCircle = joystick; move.cameraPivot = pivot.transform; move.cameraTransform = main.transform;
		move.cameraSide = side.transform;
		GameObject slideCam = Engine.Prefab(Obj("CameraDesliz", Vector3.zero));
		Add<Camera>(slideCam).depth = 3;
		Add<CameraDesliz>(slideCam);
		move.CameraDEsliz = slideCam;

		// the torch, the energy text and the buttons
		GameObject torch = Obj("Torch", new Vector3(0, 5, 1), player);
		Add<Light>(torch).enabled = false;
		Add<LensFlare>(torch).enabled = false;
		game.Chica = player; game.Luz = torch;
		game.camera1FollowWithZoom = mainCam; game.camera2TopView = topCam; game.camera3SideCamera = sideCam;
		game.enertext = Text("EnergyText", 0.15f, 0.95f);
		Button("ButtonA", 0.7f, 0.35f, gc, "ButtonATouchedDown").enabled = false;
		Button("ButtonB", 0.8f, 0.45f, gc, "ButtonBTouchedDown");
		Button("ButtonC", 0.9f, 0.55f, gc, "ButtonCTouchedDown", "ButtonCTouchedDownAndContinue").enabled = false;
		Button("ButtonD", 0.6f, 0.9f, gc, "CameraInButton");

		// the lever (its marker the third child), its camera, and the door it opens
		GameObject door = Obj("Door", new Vector3(0, 0, 60));
		Add<Animator>(door);
		Add<AudioSource>(door);
		Add<DoorAnimation>(door);
		var lever = Zone<Palnca>("Lever", new Vector3(-30, 0, 30), new Vector3(6, 10, 6), "Palanca");
		Add<Animator>(lever.gameObject);
		Add<AudioSource>(lever.gameObject);
		Obj("LeverHandle", new Vector3(-30, 2, 30), lever.gameObject);
		Obj("LeverBase", new Vector3(-30, 0, 30), lever.gameObject);
		Obj("LeverMarker", new Vector3(-30, 0, 27), lever.gameObject);
		lever.nombrePuerta = "Door";
		lever.micam = Obj("LeverCamera", new Vector3(-30, 8, 20));
		Add<Camera>(lever.micam).depth = 1;

		LevelItems();
		LevelEnemies();
		LevelPause();
	}

	// --- the level's items: battery, floor zone, key, traps, walls, slide (issue 3) ---

	static void LevelItems ()
	{
	}

	// --- the level's enemies, lasers and end zones (issue 4) ---

	static void LevelEnemies ()
	{
	}

	// --- the level's pause menu, camera modes and settings (issue 5) ---

	static void LevelPause ()
	{
	}

	// --- the main menu (issue 6) ---

	static void Menu ()
	{
	}

	// --- the intro film (issue 7) ---

	/// <summary>The film: its own small world (no level scripts run beside it): the camera with
	/// QueMeNarras and its steps, the player and an enemy to film, the subtitle and the skip button.</summary>
	static void Intro ()
	{
		GameObject gc = Obj("GameController", Vector3.zero, null, Tags.gameController);
		Add<HashIDs>(gc);
		Add<AudioSource>(gc);
		GameObject panic = Obj("PanicMusic", Vector3.zero);
		Add<AudioSource>(panic);
		Add<LastPlayerSighting>(gc).secondari = panic;
		GameObject alarm = Obj("AlarmLight", new Vector3(0, 10, 0), null, Tags.alarm);
		Add<Light>(alarm);
		Add<AlarmLight>(alarm);
		Add<Light>(Obj("MainLight", new Vector3(0, 20, 0), null, Tags.mainLight));

		GameObject player = Obj("Player", new Vector3(60, 0, 5), null, Tags.player);
		Add<Animator>(player);
		GameObject torch = Obj("Torch", new Vector3(60, 5, 6), player);
		Add<Light>(torch).enabled = false;
		GameObject enemy = Obj("Draugar", new Vector3(100, 0, 8));
		Add<Animator>(enemy);
		Add<NavMeshAgent>(enemy);
		Add<AudioSource>(enemy);
		Add<EnemySight>(enemy).playerLuz = torch;
		Add<EnemyAI>(enemy).enabled = false;
		Add<Camera>(Obj("DraugarCamera", new Vector3(100, 8, 0), enemy));

		GameObject cam = Obj("FilmCamera", new Vector3(0, 10, -30), null, "MainCamera");
		Add<Camera>(cam).depth = 2;
		Add<AudioSource>(cam);
		var film = Add<QueMeNarras>(cam);
		Func<string, float, float, float, Transform> step = (n, x, y, z) => Obj(n, new Vector3(x, y, z)).transform;
		film.step1 = step("Step1", 0, 10, -30); film.step1B = step("Step1B", 0, 8, -15);
		film.step2 = step("Step2", 20, 8, -10); film.step2B = step("Step2B", 40, 6, 0);
		film.step3 = step("Step3", 60, 6, -8); film.step4 = step("Step4", 70, 12, -20);
		film.step5 = step("Step5", 80, 8, -10); film.step6 = step("Step6", 90, 6, -5);
		film.step7 = step("Step7", 100, 10, 20); film.step8 = step("Step8", 95, 8, 10);
		film.step9 = step("Step9", 85, 5, -10); film.step10 = step("Step10", 92, 4, -6);
		film.step11 = step("Step11", 110, 6, 0); film.step12 = step("Step12", 100, 8, -15);
		film.step13 = step("Step13", 130, 10, 0);
		film.timer1 = 10;
		film.playeruco = player; film.Draugar = enemy;
		GameObject turning = Obj("TurningCamera", new Vector3(60, 15, 20));
		film.lacamrota = Add<Camera>(turning);
		film.lacamrota.enabled = false;
		GUIText subtitle = Text("Subtitle", 0.5f, 0.1f);
		subtitle.fontSize = 30;
		subtitle.gameObject.layer = 8;
		Add<FormatText>(subtitle.gameObject).lineLength = 48;
		film.textos = subtitle.gameObject;
		film.skypB = Tex("Skip", 0.9f, 0.9f, 0.1f, 0.1f);
		film.btonskyp = film.skypB.gameObject;
		film.audioclick = new AudioClip("click");
	}

	// --- the tutorial (issue 7) ---

	/// <summary>The level with the tutorial: the marker (capsula) that the player walks into for each
	/// step, the hints and the objects each step shows or removes.</summary>
	static void Tutorial ()
	{
		Level();
		GameObject guide = Obj("Tutorial", Vector3.zero);
		Add<AudioSource>(guide);
		var tuto = Add<Tutorial>(guide);
		GUIText subtitle = Text("Subtitle", 0.5f, 0.1f);
		Add<FormatText>(subtitle.gameObject);
		tuto.textos = subtitle.gameObject;
		tuto.playeruco = Find("Player");
		tuto.botona = Find("ButtonA").guiTexture; tuto.botonb = Find("ButtonB").guiTexture; tuto.botonc = Find("ButtonC").guiTexture;
		tuto.texfade = Tex("Fade", 0.5f, 0.1f, 1, 0.2f);
		tuto.fondontex = Tex("Backdrop", 0.5f, 0.1f, 0.8f, 0.15f);
		tuto.pausa = Tex("TutorialPause", 0.95f, 0.95f, 0.08f, 0.1f);
		tuto.siguiente = Text("Next", 0.8f, 0.2f);
		tuto.skypB = Tex("Skip", 0.9f, 0.8f, 0.1f, 0.1f);
		tuto.nexstep = Tex("NextStep", 0.8f, 0.2f, 0.1f, 0.1f).gameObject;
		tuto.audioclick = new AudioClip("click");
		tuto.bateria = Obj("TutorialBattery", new Vector3(-34.6f, 1, -23));
		tuto.bateria.SetActive(false);
		tuto.millave = Obj("TutorialKey", new Vector3(39.6f, 1, 5.6f));
		tuto.andamiso = Obj("Scaffold", new Vector3(-20, 0, -25));
		tuto.cajasdos = Obj("Crates", new Vector3(-15, 0, -25));
		tuto.cajasdosb = Obj("Crates2", new Vector3(50, 0, 0));
		tuto.mispared = Find("Door");
		var marker = Zone<Zonecoll>("Marker", new Vector3(0, 1.3f, -10), new Vector3(6, 6, 6));
		marker.tutoclass = guide;
		tuto.capsula = marker.gameObject;

		// the enemy that wakes at the last step, far from the route
		GameObject enemy = Obj("TutorialDraugar", new Vector3(100, 0, 40));
		enemy.transform.rotation = Quaternion.Euler(0, 180, 0);
		Add<Animator>(enemy);
		Add<NavMeshAgent>(enemy);
		Add<AudioSource>(enemy);
		var sight = Add<SphereCollider>(enemy);
		sight.isTrigger = true; sight.radius = 19;
		var eyes = Add<EnemySight>(enemy);
		eyes.playerLuz = Find("Torch");
		eyes.enabled = false;
		Add<EnemyAI>(enemy).enabled = false;
		Add<Camera>(Obj("TutorialDraugarCamera", new Vector3(100, 8, 48), enemy));
		tuto.Draugar = enemy;
		// the pause menu's guide, where the level has one, knows it is in the tutorial
		foreach (GameObject g in Engine.All) {
			var hints = g.GetComponent<Pistas>();
			if (hints) hints.soytuto = true;
		}
	}

	// --- the demo and debug tools (issue 8) ---

	static void Demos ()
	{
	}
}
