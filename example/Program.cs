// The host's part: builds a scene from the real classes, runs its frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Prefs are loaded before Scenes.Start builds the scene and runs its first frames, so anything
	/// that reads them while starting sees the stored values.
	/// </summary>
	public static void Main (string[] args)
	{
		// With the invariant culture, positions, colours and values formatted with ToString("F1")
		// print with a dot as the decimal mark; the parse calls also pass the invariant culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = args.Length > 0 ? args[0] : "level";
		const string prefs = "game.prefs";
		PlayerPrefs.Load(prefs);
		Engine.Print = Console.WriteLine;
		// For an unknown name, Start builds nothing and returns false; the run ends here without
		// writing prefs.
		if (!Scenes.Start(scene)) {
			Console.WriteLine("scenes: " + string.Join(", ", Scenes.Names));
			return;
		}
		string line;
		// Ended is checked before each read, so once a command requests a level load or quit, no
		// further lines are read.
		while (!Host.Ended && (line = Console.ReadLine()) != null) {
			string error = Host.Run(line);
			if (error != null) Console.WriteLine(error);
		}
		// Prefs are saved only on this path, after input ends or the run ends.
		PlayerPrefs.Write(prefs);
	}
}

/// <summary>Runs the typed commands: each feeds input to the frames it takes.</summary>
public static class Host
{
	/// <summary>A level load ends the run, as the next scene would replace this one.</summary>
	public static bool Ended { get { return Application.levelRequested != null || Application.quitRequested; } }

	public static void Frames (int count)
	{
		// The loop stops early once Ended turns true, so frames after a level load or quit request
		// are not run; a count of zero or less runs none.
		for (int i = 0; i < count && !Ended; i++) Engine.Frame();
	}

	/// <summary>
	/// Seconds are divided by the frame step and rounded; with a step of 0.02 s, "1.5" gives 75
	/// frames. Text that is not a number throws FormatException, which Run reports.
	/// </summary>
	static int FramesFor (string seconds) { return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / Engine.Step); }

	static void Touch (Vector2 at, TouchPhase phase)
	{
		// A single touch with finger 0 exists for exactly one frame and is cleared afterwards, so
		// a later frame sees no touch unless another call sets one.
		Input.touches = new[] { new Touch { fingerId = 0, position = at, phase = phase } };
		Frames(1);
		Input.touches = new Touch[0];
	}

	/// <summary>Where a tap on the texture lands: its centre.</summary>
	public static Vector2 Centre (GUITexture t)
	{
		Rect r = t.GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>Runs one command line; returns an error message, or null.</summary>
	public static string Run (string line)
	{
		// Null separators split on any whitespace, and RemoveEmptyEntries drops the empty pieces
		// that runs of spaces leave.
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || Ended) return null;
		try {
			// The second word is looked up for every command, even where it is a key name or a
			// number; commands that need an object turn a null result into their own message.
			GameObject go = w.Length > 1 ? Scenes.Find(w[1]) : null;
			switch (w[0]) {
			case "tap":
			case "hold":
				if (go == null || go.guiTexture == null) return "no GUITexture named " + w[1];
				var centre = Centre(go.guiTexture);
				Touch(centre, TouchPhase.Began);
				// A tap is two frames at the centre: Began, then Ended.
				if (w[0] == "tap") { Touch(centre, TouchPhase.Ended); break; }
				var at = centre + new Vector2(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture));
				int n = FramesFor(w[4]);
				// The hold moves to centre plus DX DY on its first frame (Moved), then stays
				// Stationary. With SECONDS giving n frames, it takes n + 2 frames in all; if n is
				// 0, no Moved frame is sent.
				for (int i = 0; i < n; i++) Touch(at, i == 0 ? TouchPhase.Moved : TouchPhase.Stationary);
				Touch(at, TouchPhase.Ended);
				break;
			case "key":
				// The key counts as pressed for one frame only, because keysDown is cleared right
				// after that frame.
				Input.keysDown.Add(Input.Key(w[1]));
				Frames(1);
				Input.keysDown.Clear();
				break;
			case "click":
				Input.mousePosition = new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0);
				// Down and held are both set for one frame, then both cleared.
				Input.mouseDown = Input.mouseHeld = true;
				Frames(1);
				Input.mouseDown = Input.mouseHeld = false;
				break;
			case "send":
				if (go == null) return "no object named " + w[1];
				go.SendMessage(w[2]);
				break;
			case "play":
				if (go == null || go.GetComponent<Animator>() == null) return "no Animator on " + w[1];
				// A state name may contain spaces, so every word from the third on is joined back
				// together.
				go.GetComponent<Animator>().Play(string.Join(" ", w, 2, w.Length - 2));
				break;
			case "wait":
				Frames(FramesFor(w[1]));
				break;
			case "look":
				// A name that matches no object is an error; "look" with no name prints the scene
				// summary instead.
				if (w.Length > 1 && go == null) return "no object named " + w[1];
				if (go != null) LookAt(go); else Look();
				break;
			default:
				return "commands: tap NAME, hold NAME DX DY SECONDS, key NAME, click X Y, send OBJECT MESSAGE, play OBJECT STATE, wait SECONDS, look [OBJECT]";
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			// Only a missing word (index past the end of w) or a bad number becomes this message;
			// other exceptions pass through.
			return "bad command: " + line;
		}
		return null;
	}

	/// <summary>One object: its position, then each component with its state (scripts: their public values).</summary>
	static void LookAt (GameObject go)
	{
		Console.WriteLine(go.name + " " + go.transform.position + " yaw " + go.transform.eulerAngles.y.ToString("F1") + (go.activeInHierarchy ? "" : " inactive"));
		var hash = UnityEngine.Object.FindObjectOfType(typeof(HashIDs));
		// The int fields of HashIDs are read by reflection into a map from hash to field name.
		// Without a HashIDs object the map is empty, so every Animator state shows as "none".
		var names = hash == null ? new Dictionary<int, string>() : typeof(HashIDs).GetFields().Where(f => f.FieldType == typeof(int)).ToDictionary(f => (int)f.GetValue(hash), f => f.Name);
		foreach (Component c in go.GetComponents(typeof(Component))) {
			// Disabled behaviours and disabled colliders are marked " off".
			string s = c is Behaviour && !((Behaviour)c).enabled || c is Collider && !((Collider)c).enabled ? " off" : "";
			if (c is Light) s += " intensity " + ((Light)c).intensity.ToString("F2");
			else if (c is AudioSource) s += " volume " + ((AudioSource)c).volume.ToString("F2") + (((AudioSource)c).isPlaying ? " playing" : "") + string.Concat(((AudioSource)c).oneShots.Select(k => " played " + k));
			else if (c is SphereCollider) s += " radius " + ((SphereCollider)c).radius + " center " + ((SphereCollider)c).center;
			else if (c is Renderer) s += (((Renderer)c).enabled ? "" : " hidden") + " color " + ((Renderer)c).material.color + " shader " + ((Renderer)c).material.shader;
			else if (c is GUITexture) s += " color " + ((GUITexture)c).color;
			else if (c is NavMeshAgent) s += " destination " + ((NavMeshAgent)c).destination;
			else if (c is Animator) {
				var a = (Animator)c;
				string state;
				// TryGetValue leaves state null for an unknown hash, which prints as "none".
				names.TryGetValue(a.GetCurrentAnimatorStateInfo(0).nameHash, out state);
				s += " state " + (state ?? "none") + " speed " + a.GetFloat(Animator.StringToHash("speedFloat")).ToString("F1");
				// Every named hash is tried as a bool parameter unless its name ends in "State" or
				// starts with "sp"; only the ones set to true are printed.
				foreach (var n in names.Where(n => !n.Value.EndsWith("State") && !n.Value.StartsWith("sp")))
					if (a.GetBool(n.Key)) s += " " + n.Value;
			} else if (c is MonoBehaviour)
				foreach (var f in c.GetType().GetFields().Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(Vector3)))
					s += " " + f.Name + "=" + f.GetValue(f.IsStatic ? null : c);
			else if (c is Transform) continue;
			Console.WriteLine("  " + c.GetType().Name + s);
		}
	}

	/// <summary>
	/// Prints a summary of the whole scene: the player, the enabled cameras, the GUI, shaders,
	/// particles, the main camera's cull distances, the time scale and the prefs.
	/// </summary>
	static void Look ()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player) Console.WriteLine("player " + player.transform.position + " yaw " + player.transform.eulerAngles.y.ToString("F1"));
		// Enabled cameras are listed lowest depth first.
		foreach (Camera c in UnityEngine.Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).OrderBy(c => c.depth))
			Console.WriteLine("camera " + c.name + " " + c.transform.position + " rotation " + c.transform.eulerAngles + " depth " + c.depth);
		// Only enabled GUI elements are kept; the same list feeds the texture, text and covering
		// lines.
		var shown = UnityEngine.Object.FindObjectsOfType(typeof(GUIElement)).Cast<GUIElement>().Where(e => e.enabled).ToList();
		Console.WriteLine("textures: " + string.Join(", ", shown.OfType<GUITexture>().Select(t => t.name)));
		foreach (GUIText t in shown.OfType<GUIText>()) Console.WriteLine("text " + t.name + (t.gameObject.layer != 0 ? " (layer " + t.gameObject.layer + ")" : "") + ": " + t.text);
		if (GUI.skin != null) Console.WriteLine("gui skin " + GUI.skin.name);
		foreach (string s in GUI.drawn) Console.WriteLine("gui " + s);
		// A texture counts as covering only if its screen rect reaches past every edge, from (0,
		// 0) out to the screen's width and height.
		var covering = shown.OfType<GUITexture>().Where(t => { Rect r = t.GetScreenRect(); return r.xMin <= 0 && r.yMin <= 0 && r.xMax >= Screen.width && r.yMax >= Screen.height; });
		Console.WriteLine("covering the screen: " + string.Join(", ", covering.Select(t => t.name + " alpha " + t.color.a.ToString("F2") + " scale " + t.transform.localScale)));
		foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)).Cast<Renderer>().Where(r => r.material.shader != null))
			Console.WriteLine("shader " + r.name + ": " + r.material.shader.name);
		var emitters = UnityEngine.Object.FindObjectsOfType(typeof(ParticleEmitter)).Cast<ParticleEmitter>().Select(e => e.name + (e.emit ? " on" : " off"));
		Console.WriteLine("particles: " + string.Join(", ", emitters.Concat(UnityEngine.Object.FindObjectsOfType(typeof(ParticleSystem)).Cast<ParticleSystem>().Select(p => p.name + (p.enableEmission ? " on" : " off")))));
		// Only layers with a positive distance are listed, as index:distance; a distance of 40 on
		// layer 8 prints "8:40".
		if (Camera.main) Console.WriteLine("main camera cull distances: " + string.Join(" ", Camera.main.layerCullDistances.Select((d, i) => d > 0 ? i + ":" + d : null).Where(d => d != null)));
		Console.WriteLine("time scale " + Time.timeScale);
		Console.WriteLine("prefs: " + PlayerPrefs.Dump());
	}
}
