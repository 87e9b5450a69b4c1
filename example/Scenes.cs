// The host's scenes: each is built from the real classes with the fields that a scene file would set.
using System;
using System.Collections.Generic;
using System.Linq;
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
		Engine.Frame();
		// the player's first clip sends Levantada after the first frame; one more frame shows what it frees
		if (name == "level" || name == "tutorial") { Find("Player").SendMessage("Levantada"); Engine.Frame(); }
		return true;
	}

	/// <summary>An object by name, the active one first: inactive ones too, as a scene file holds them.</summary>
	public static GameObject Find (string name)
	{
		return Engine.All.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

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

	/// <summary>A laser: a trigger box tagged Laser, which kills the player and enemies that walk into it.</summary>
	static GameObject Laser (string name, Vector3 position)
	{
		return Zone<LaserSwitchDeactivation>(name, position, new Vector3(2, 10, 2), "Laser").gameObject;
	}

	/// <summary>The option panels of CtrlEstados or CtrlEstadosGame (the same fields): control i of the options
	/// panel at first + i * step, of the language, controls and graphics panels at others + i * step, a text
	/// at its button + text; names end in button or label. Returns the options panel's back button.</summary>
	static GUITexture OptionPanels (dynamic o, GameObject options, GameObject lang, GameObject ctrl, GameObject graph,
		string button, string label, Vector2 first, Vector2 others, Vector2 step, Vector2 text, Vector2 size)
	{
		Func<string, int, Vector2, GameObject, GUITexture> tex = (n, i, at, p) => Tex(n + button, at.x + i * step.x, at.y + i * step.y, size.x, size.y, p);
		Func<string, int, GameObject, GUIText> txt = (n, i, p) => Text(n + label, others.x + i * step.x + text.x, others.y + i * step.y + text.y, p);
		o.Idioma = tex("Language", 0, first, options);
		o.Controles = tex("Controls", 1, first, options);
		o.Grafis = tex("Graphics", 2, first, options);
		o.subti = tex("Subtitles", 0, others, lang);
		o.Tinvejex = tex("AxisX", 1, others, ctrl).gameObject;
		o.Tinvejey = tex("AxisY", 2, others, ctrl).gameObject;
		o.textejex = txt("AxisX", 1, ctrl);
		o.textejey = txt("AxisY", 2, ctrl);
		o.TQuality = tex("Quality", 3, others, graph).gameObject;
		o.TAntialias = tex("Particles", 4, others, graph).gameObject;
		o.textohd = txt("Quality", 3, graph);
		o.textopart = txt("Particles", 4, graph);
		return tex("Back", 3, first, options);
	}

	/// <summary>The six lines (linea1 to linea6) of ControlComo or ControlCredi, from x, y down.</summary>
	static void Lines (MonoBehaviour page, string name, float x, float y)
	{
		for (int i = 1; i <= 6; i++) page.GetType().GetField("linea" + i).SetValue(page, Text(name + i, x, y - (i - 1) * 0.05f, page.gameObject));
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

	// --- the level's items: battery, floor zone, key, traps, walls, slide ---

	static void LevelItems ()
	{
		var game = Find("GameController").GetComponent<ControllerGameSimple>();
		GameObject buttonA = Find("ButtonA");

		// a battery ahead of the player, in a floor zone that allows the top view
		Zone<RecogeBateria>("Battery", new Vector3(0, 1, 16), new Vector3(2, 2, 2));
		Add<AudioSource>(Find("Battery"));
		game.totalbateri = 2; // this one and EnemyBattery
		Zone<SueloCam>("FloorZone", new Vector3(0, 1, 16), new Vector3(8, 2, 16)).botonA = buttonA;

		// a key to the right, the door's wall button past the lever
		Add<AudioSource>(Zone<Recogida>("Key", new Vector3(15, 1, 0), new Vector3(4, 2, 4)).gameObject);
		Zone<Botonera>("WallButton", new Vector3(-30, 1, 50), new Vector3(4, 10, 4));

		// a trap behind: its zone shows two lasers, the exit zone hides them and closes the door
		var lasers = new[] { Laser("TrapLaserA", new Vector3(-3, 2, -18)), Laser("TrapLaserB", new Vector3(3, 2, -18)) };
		Zone<ActivaRay>("TrapZone", new Vector3(0, 1, -12), new Vector3(6, 2, 6)).valuesSi = lasers;
		var trapExit = Zone<DesActivaRay>("TrapExit", new Vector3(0, 1, -24), new Vector3(6, 2, 6));
		trapExit.valuesNO = lasers; trapExit.miPuerta = Find("Door"); trapExit.cierrouna = true;

		// one wall of each kind, tagged with its kind and turned to yaw 90; the north one to the left
		GameObject buttonC = Find("ButtonC");
		Zone<ParedNorte>("WallNorth", new Vector3(-15, 1, 0), new Vector3(8, 10, 8), "ParedNorte").botonC = buttonC;
		Zone<ParedSur>("WallSouth", new Vector3(-15, 1, -40), new Vector3(8, 10, 8), "ParedSur").botonC = buttonC;
		Zone<ParedEste>("WallEast", new Vector3(-30, 1, -40), new Vector3(8, 10, 8), "ParedEste").botonC = buttonC;
		Zone<ParedOeste>("WallWest", new Vector3(-45, 1, -40), new Vector3(8, 10, 8), "ParedOeste").botonC = buttonC;
		foreach (string w in new[] { "WallNorth", "WallSouth", "WallEast", "WallWest" }) Find(w).transform.rotation = Quaternion.Euler(0, 90, 0);

		// a slide zone ahead to the right
		Zone<PlayerDesliz>("SlideZone", new Vector3(20, 1, 20), new Vector3(10, 2, 10)).botonC = buttonC;
	}

	// --- the level's enemies, lasers and end zones ---

	// Draugar (70, 0, 0) faces -x, Draugar2 (-70, 0, 0) faces +x with the Laser (-62, 0, -3.4) to its right, a
	// battery (36, 0, 0) on the way to Draugar gives the torch energy; Laser2 (53, 0, -46), the end zone
	// (-53, 0, -46) and the scene zone (53, 0, 46), each 7 s away on a diagonal of the joystick, and
	// the free end zone (0, 0, -60) behind the player. A solid wall (x 54 to 68, z 3 to 4) hides (56, 0, 8)
	// from Draugar; Draugar2, awake at any distance, answers Draugar's alarm on a way clear of the Laser.
	static void LevelEnemies ()
	{
		GameObject torch = Find("Torch");
		Enemy("Draugar", new Vector3(70, 0, 0), -90, torch);
		Enemy("Draugar2", new Vector3(-70, 0, 0), 90, torch);
		Find("Draugar2").GetComponent<EnemySight>().puedeApoyar = true;
		Find("Draugar2Body").GetComponent<OnBecome>().availableDistance = 130;
		Add<BoxCollider>(Obj("SightWall", new Vector3(61, 5, 3.5f))).size = new Vector3(14, 10, 1);
		Find("GameController").GetComponent<ControllerGameSimple>().totaldraugar = 2;
		Add<AudioSource>(Zone<RecogeBateria>("EnemyBattery", new Vector3(36, 0, 0), new Vector3(2, 10, 2)).gameObject);
		Laser("Laser", new Vector3(-62, 0, -3.4f));
		Laser("Laser2", new Vector3(53, 0, -46));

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

	// --- the level's pause menu, camera modes and settings ---

	static void LevelPause ()
	{
		GameObject player = Find("Player"), main = Find("MainCamera");
		var click = new AudioClip("click");

		// the pause menu's root (PausaB shows it) and, under PauseMenu's one child, its panels
		GameObject root = Obj("PauseMenu", Vector3.zero);
		Add<PauseMenu>(root);
		GameObject panels = Obj("PausePanels", Vector3.zero, root);
		root.SetActive(false);
		GameObject menu = Obj("MenuPanel", Vector3.zero, panels), options = Obj("OptionsPanel", Vector3.zero, panels);
		GameObject language = Obj("LanguagePanel", Vector3.zero, panels), controls = Obj("ControlsPanel", Vector3.zero, panels);
		GameObject graphics = Obj("GraphicsPanel", Vector3.zero, panels), howTo = Obj("HowToPlayPanel", Vector3.zero, panels);

		// CtrlEstadosGame first, so that the stored quality is set before the settings scripts wake
		GameObject ctrl = Obj("PauseController", Vector3.zero);
		Add<AudioSource>(ctrl);
		Add<GUIText>(ctrl).transform.position = new Vector3(0.4f, 0.1f, 0);
		var states = Add<CtrlEstadosGame>(ctrl);
		GameObject pauseButton = Tex("PauseButton", 0.05f, 0.9f, 0.08f, 0.1f).gameObject;
		GUITexture marco = Tex("Marco", 0.4f, 0.5f, 0.5f, 0.7f);
		GUITexture guide = Tex("Guide", 0.72f, 0.69f, 0.18f, 0.2f);
		Add<Pistas>(guide.gameObject);
		guide.gameObject.SetActive(false);
		states.tbObMen = new[] { menu }; states.tbObOp = new[] { options }; states.tbObIdio = new[] { language };
		states.tbObCtrl = new[] { controls }; states.tbObGraph = new[] { graphics }; states.tbObComo = new[] { howTo };
		states.tbObSocial = new GameObject[0];
		states.reanudar = Tex("ResumeButton", 0.25f, 0.75f, 0.08f, 0.1f, menu);
		states.OptionBu = Tex("OptionsButton", 0.25f, 0.62f, 0.08f, 0.1f, menu);
		states.ComoJG = Tex("HowToPlayButton", 0.25f, 0.49f, 0.08f, 0.1f, menu);
		states.Salirjueg = Tex("QuitButton", 0.25f, 0.36f, 0.08f, 0.1f, menu);
		states.Salirop = OptionPanels(states, options, language, controls, graphics, "Button", "Text",
			new Vector2(0.35f, 0.75f), new Vector2(0.45f, 0.75f), new Vector2(0, -0.13f), new Vector2(0.07f, 0), new Vector2(0.08f, 0.1f));
		states.tutos = Tex("TutorialButton", 0.55f, 0.75f, 0.08f, 0.1f, howTo);
		states.siguia = Tex("GuideButton", 0.55f, 0.62f, 0.08f, 0.1f, howTo);
		Lines(Add<ControlComo>(howTo), "HowToPlayLine", 0.5f, 0.5f);
		states.pausa = pauseButton.guiTexture; states.Marco = marco; states.audioclick = click;
		states.miguia = guide.gameObject; states.pauboton = pauseButton;

		// the pause button with the camera button, and the main camera's two modes
		Add<AudioSource>(pauseButton);
		var pausaB = Add<PausaB>(pauseButton);
		var zoom = Add<ZoomCameraPenelope>(main);
		zoom.origin = Find("Neck").transform; zoom.zoom = 4; zoom.enabled = false;
		var smooth = Add<ZoomCam2>(main);
		smooth.target = player.transform; smooth.enabled = false;
		pausaB.micam = main.camera; pausaB.Marco = marco; pausaB.audioclick = click; pausaB.controlador = root;
		pausaB.contador = Find("GameController").guiText; pausaB.targetn = player.transform;

		// DesactivarPausa over the camera controls
		GameObject hud = Obj("CameraControls", Vector3.zero);
		Add<DesactivarPausa>(hud).Chica = player.transform;
		Find("CameraJoystick").transform.parent = hud.transform;
		pausaB.camerabu = Tex("CameraButton", 0.95f, 0.9f, 0.08f, 0.1f, hud);

		// the escape pause: Pausa on its own button, PauseMenu with its children
		Add<Pausa>(Tex("EscapeButton", 0.05f, 0.6f, 0.08f, 0.1f).gameObject);
		GameObject escMenu = Obj("EscapeMenu", Vector3.zero);
		Add<PauseMenu>(escMenu);
		Text("EscapeMenuText", 0.5f, 0.6f, escMenu).text = "Pausa";

		// settings applied when the level starts: shaders, atmosphere, particles, cull distances, screen fit
		GameObject scenery = Obj("Scenery", Vector3.zero);
		Add<MeshRenderer>(Obj("Wall", new Vector3(10, 0, 10), scenery));
		Add<MeshRenderer>(Obj("Floor", Vector3.zero, scenery));
		Add<CambiaMatTex>(scenery);
		GameObject fog = Obj("AtmosFog", new Vector3(0, 5, 20));
		Add<ParticleEmitter>(fog);
		var extras = Add<DesacExtras>(Obj("Extras", Vector3.zero));
		extras.Domo = Obj("Dome", Vector3.zero);
		extras.PartiAtmos = new[] { fog, Obj("AtmosDust", new Vector3(0, 1, 20)) };
		Add<ParticleEmitter>(Obj("Embers", new Vector3(5, 0, 30)));
		GameObject smoke = Obj("Smoke", new Vector3(-5, 0, 30));
		Add<ParticleSystem>(smoke);
		Add<ParticlesHumo>(smoke);
		Add<ParticlesOff>(Obj("ParticlesOff", Vector3.zero));
		var cull = Add<CullLayers>(Find("MainCamera"));
		cull.Distances[8] = 40; cull.Distances[9] = 80;
		var fit = Add<SetupScale>(Tex("ScreenFit", 0.5f, 0.5f, 1, 1).gameObject);
		fit.aspectRatioTypeInEditorMode = AspectRatioExtended.iPhone;
		Add<TopeScreen>(Tex("ScreenEdge", 0, 0, 0, 0).gameObject);
	}

	// --- the main menu ---

	static void Menu ()
	{
		Application.SetLevel(1, "Menu");

		// the options (CtrlEstados) and its panels: only the menu panel shows at the start
		GameObject root = Obj("Menu", Vector3.zero);
		Add<AudioSource>(root);
		var opts = Add<CtrlEstados>(root);
		opts.audioclick = new AudioClip("click");
		GameObject menu = Obj("MenuPanel", Vector3.zero), options = Obj("OptionsPanel", Vector3.zero);
		GameObject lang = Obj("LanguagePanel", Vector3.zero), ctrl = Obj("ControlsPanel", Vector3.zero), graph = Obj("GraphicsPanel", Vector3.zero);
		opts.tbObMen = new[] { menu }; opts.tbObOp = new[] { options }; opts.tbObIdio = new[] { lang };
		opts.tbObCtrl = new[] { ctrl }; opts.tbObGraph = new[] { graph }; opts.tbObSocial = new GameObject[0];
		Button("OptionsButton", 0.1f, 0.9f, root, "option").transform.parent = menu.transform;
		opts.Salir = OptionPanels(opts, options, lang, ctrl, graph, "", "Label",
			new Vector2(0.1f, 0.7f), new Vector2(0.1f, 0.5f), new Vector2(0.15f, 0), new Vector2(0, -0.1f), new Vector2(0.1f, 0.15f));
		opts.textopart.text = "Particulas";
		foreach (GameObject panel in new[] { options, lang, ctrl, graph }) panel.SetActive(false);

		// the menu texts: how to play, credits, the play and restart labels
		Lines(Add<ControlComo>(Obj("HowToPlay", Vector3.zero, menu)), "Como", 0.3f, 0.9f);
		Lines(Add<ControlCredi>(Obj("Credits", Vector3.zero, menu)), "Credi", 0.65f, 0.9f);
		Add<txplayjs>(Text("PlayLabel", 0.1f, 0.2f).gameObject);
		Add<textoCambios>(Text("RestartLabel", 0.25f, 0.2f).gameObject);

		// play and exit (AEscena), its children the exit confirmation: cancel and quit
		var exit = Add<AEscena>(Obj("ExitMenu", Vector3.zero));
		exit.escena = 3;
		exit.PauBtn = Tex("Play", 0.1f, 0.1f, 0.1f, 0.15f, menu);
		exit.exitTex = Tex("Exit", 0.25f, 0.1f, 0.1f, 0.15f, menu);
		Add<CanceloMenu>(Tex("Cancel", 0.1f, 0.3f, 0.1f, 0.15f, exit.gameObject).gameObject).miBoton = exit.gameObject;
		Add<Salir>(Tex("Quit", 0.25f, 0.3f, 0.1f, 0.15f, exit.gameObject).gameObject);

		// the notice, the options group with the level buttons and the way back to the game
		GameObject notice = Obj("NoticeBoard", Vector3.zero);
		Add<AvisoOut>(Tex("Notice", 0.4f, 0.3f, 0.1f, 0.15f, notice).gameObject).mio = notice;
		GameObject group = Obj("OptionGroup", Vector3.zero);
		Add<OptionMenu>(group).muestroOpt = true;
		var levels = Add<NivelesChange>(group);
		levels.LevelMenos = Tex("LevelMenos", 0.7f, 0.9f, 0.1f, 0.15f, group);
		levels.LevelMas = Tex("LevelMas", 0.85f, 0.9f, 0.1f, 0.15f, group);
		Add<SalirJuego>(Tex("BackToGame", 0.85f, 0.3f, 0.1f, 0.15f, group).gameObject).escena = 3;
	}

	// --- the intro film ---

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

	// --- the tutorial ---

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
		// the level's parts for the steps: the battery in a floor zone, a north wall up to the marker at (58.6, -2.9), the key
		tuto.bateria = Zone<RecogeBateria>("TutorialBattery", new Vector3(-34.6f, 1, -23), new Vector3(2, 2, 2)).gameObject;
		Add<AudioSource>(tuto.bateria);
		tuto.bateria.SetActive(false);
		Find("GameController").GetComponent<ControllerGameSimple>().totalbateri++;
		Zone<SueloCam>("TutorialFloorZone", new Vector3(-34.6f, 1, -23), new Vector3(8, 2, 16)).botonA = Find("ButtonA");
		var wall = Zone<ParedNorte>("TutorialWall", new Vector3(61.8f, 1, -9), new Vector3(8, 10, 8), "ParedNorte");
		wall.botonC = Find("ButtonC");
		wall.transform.rotation = Quaternion.Euler(0, 90, 0);
		tuto.millave = Zone<Recogida>("TutorialKey", new Vector3(39.6f, 1, 5.6f), new Vector3(4, 2, 4)).gameObject;
		Add<AudioSource>(tuto.millave);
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

	// --- the demo and debug tools ---

	static void Demos ()
	{
		var menu = Add<ControllerMenu>(Obj("SceneMenu", Vector3.zero));
		menu.skinIPhone3 = new GUISkin { name = "SkinIPhone3" };
		menu.skinIPhone4 = new GUISkin { name = "SkinIPhone4" };

		// the GUI button (bottom left) and the button status of A, B and C (D not given)
		var boton = Add<BotonGUI>(Obj("BotonGUI", Vector3.zero));
		boton.posicion_x = 0.02f; boton.posicion_y = 0.9f; boton.escala_x = 0.2f; boton.escala_y = 0.05f;
		var debug = Add<GUIDebug>(Obj("GUIDebug", Vector3.zero));
		debug.skinIPhone3 = menu.skinIPhone3; debug.skinIPhone4 = menu.skinIPhone4;
		debug.guiTextureTransformButtonA = Button("ButtonA", 0.95f, 0.1f, null, null).transform;
		debug.guiTextureTransformButtonB = Button("ButtonB", 0.95f, 0.3f, null, null).transform;
		debug.guiTextureTransformButtonC = Button("ButtonC", 0.95f, 0.5f, null, null).transform;

		// the FPS counter, and one left without its GUIText
		Add<FramesPerSecond>(Text("FPS", 0.8f, 0.95f).gameObject);
		Add<FramesPerSecond>(Obj("FPSWithoutText", Vector3.zero));

		// the reflected shot: the main camera looks 30 degrees down, so a click at the top edge
		// shoots level from the gun, head-on at the wall's face 20 ahead
		GameObject main = Obj("MainCamera", new Vector3(0, 2, -10), null, "MainCamera");
		main.transform.rotation = Quaternion.Euler(30, 0, 0);
		Add<Camera>(main);
		Add<TestNormal>(main).gunObj = Obj("Gun", new Vector3(0, 2, -10), main).transform;
		Add<BoxCollider>(Obj("Wall", new Vector3(0, 2, 10.5f))).size = new Vector3(4, 4, 1);

		// a camera orbiting its target, and one turning about its pivot while a box lies 1 ahead
		GameObject orbit = Obj("OrbitCamera", new Vector3(100, 5, -10));
		Add<Camera>(orbit).depth = 1;
		Add<Rotar>(orbit).target = Obj("OrbitTarget", new Vector3(100, 0, 0)).transform;
		GameObject turning = Obj("TurningCamera", new Vector3(200, 0, -5), Obj("TurningPivot", new Vector3(200, 0, 0)));
		Add<Camera>(turning).depth = 2;
		Add<rotacam>(turning).dist = 2;
		Add<BoxCollider>(Obj("Obstacle", new Vector3(200, 0, -4))).size = new Vector3(1, 1, 0.2f);
	}
}
