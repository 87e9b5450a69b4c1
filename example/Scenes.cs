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
		if (name == "level") Find("Player").SendMessage("Levantada");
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

	// Draugar (70, 0, 0) faces -x, Draugar2 (-70, 0, 0) faces +x with the Laser (-62, 0, 0) before it, a
	// battery (36, 0, 0) on the way to Draugar gives the torch energy; Laser2 (53, 0, -46), the end zone
	// (-53, 0, -46) and the scene zone (53, 0, 46), each 7 s away on a diagonal of the joystick, and
	// the free end zone (0, 0, -60) behind the player.
	static void LevelEnemies ()
	{
		GameObject torch = Find("Torch");
		Enemy("Draugar", new Vector3(70, 0, 0), -90, torch);
		Enemy("Draugar2", new Vector3(-70, 0, 0), 90, torch);
		Find("GameController").GetComponent<ControllerGameSimple>().totaldraugar = 2;
		Add<AudioSource>(Zone<RecogeBateria>("EnemyBattery", new Vector3(36, 0, 0), new Vector3(2, 10, 2)).gameObject);
		Zone<LaserSwitchDeactivation>("Laser", new Vector3(-62, 0, 0), new Vector3(2, 10, 2), "Laser");
		Zone<LaserSwitchDeactivation>("Laser2", new Vector3(53, 0, -46), new Vector3(2, 10, 2), "Laser");

		// the end zone hides the joystick and shows the end screen with its store button
		var end = Zone<Final>("EndZone", new Vector3(-53, 0, -46), new Vector3(6, 10, 6));
		Add<AudioSource>(end.gameObject);
		end.audioclick = new AudioClip("click");
		end.controler = Find("Joystick");
		end.mishijos = Tex("EndScreen", 0.5f, 0.5f, 1, 1).gameObject;
		end.micompra = Tex("StoreButton", 0.5f, 0.3f, 0.2f, 0.1f, end.mishijos);
		end.mishijos.SetActive(false);
		Zone<FinalFree>("FreeEndZone", new Vector3(0, 0, -60), new Vector3(6, 10, 6)).nivelvoy = 4;
		Zone<ChangeScene>("SceneZone", new Vector3(53, 0, 46), new Vector3(6, 10, 6)).level = 4;
	}

	/// <summary>An enemy facing yaw: sight sphere, agent, AI and death; children body (OnBecome), light,
	/// shadow (the third), laser collider, hand and camera.</summary>
	static void Enemy (string name, Vector3 position, float yaw, GameObject torch)
	{
		GameObject e = Obj(name, position);
		e.transform.rotation = Quaternion.Euler(0, yaw, 0);
		var sphere = Add<SphereCollider>(e);
		sphere.isTrigger = true; sphere.radius = 19; sphere.center = new Vector3(-0.4f, 6.06f, 11.8f);
		Add<NavMeshAgent>(e);
		Add<Animator>(e);
		Add<AudioSource>(e);
		var sight = Add<EnemySight>(e);
		sight.playerLuz = torch; sight.fieldOfViewAngle = 90;
		Add<EnemyAI>(e);
		Add<Morir>(e);
		GameObject body = Obj(name + "Body", position + Vector3.up * 4, e);
		Add<MeshRenderer>(body);
		var become = Add<OnBecome>(body);
		become.availableDistance = 40; become.endColor = new Color(1, 1, 1, 0);
		become.migliht = Add<Light>(Obj(name + "Light", position + Vector3.up * 8, e));
		Obj(name + "Shadow", position, e);
		var hit = Add<SphereCollider>(Obj(name + "LaserCollider", position, e));
		hit.isTrigger = true; hit.radius = 1; hit.center = new Vector3(0, 3, 0);
		Add<MuereLaser>(hit.gameObject);
		var hand = Add<SphereCollider>(Obj(name + "Hand", e.transform.TransformPoint(0, 3.5f, 1.5f), e, "Palma"));
		hand.isTrigger = true; hand.radius = 0.5f;
		var cam = Add<Camera>(Obj(name + "Camera", e.transform.TransformPoint(0, 8, -6), e));
		cam.depth = 2; cam.transform.rotation = e.transform.rotation;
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

	static void Intro ()
	{
	}

	// --- the tutorial (issue 7) ---

	static void Tutorial ()
	{
	}

	// --- the demo and debug tools (issue 8) ---

	static void Demos ()
	{
	}
}
