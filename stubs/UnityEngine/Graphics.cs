// Engine stand-in: cameras, lights, renderers, particles, GUI elements and immediate GUI, animator
// parameters and audio sources. Nothing is drawn or heard; the state is kept for the scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth, fieldOfView = 60;
		public float[] layerCullDistances = new float[32];

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main { get { return Engine.ActiveComponents().OfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); } }

		public Ray ScreenPointToRay (Vector3 p)
		{
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			var d = new Vector3((p.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * t, 1);
			// The ray starts at the camera position here; in Unity it starts on the near clip
			// plane.
			return new Ray(transform.position, transform.TransformDirection(d));
		}
	}

	public class Light : Behaviour { public float intensity = 1; public Color color = Color.white; }
	public class LensFlare : Behaviour { }

	public class Shader : Object
	{
		/// <summary>
		/// Any name yields a shader here; Unity returns null when no shader of that name is found.
		/// </summary>
		public static Shader Find (string name) { return new Shader { name = name }; }
	}
	public class Material : Object { public Shader shader; public Color color = Color.white; }
	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
	public class ParticleEmitter : Component { public bool emit = true; }

	public class Texture : Object { }

	public class GUIElement : Behaviour
	{
		/// <summary>The screen rectangle in pixels (y from the bottom): viewport position, screen-fraction scale, pixel inset.</summary>
		public virtual Rect GetScreenRect ()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w * 0.5f, p.y * Screen.height - h * 0.5f, w, h);
		}
		public bool HitTest (Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
		public bool HitTest (Vector3 screenPosition, Camera camera) { return HitTest(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		public override Rect GetScreenRect ()
		{
			Rect r = base.GetScreenRect();
			return new Rect(r.x + pixelInset.x, r.y + pixelInset.y, r.width + pixelInset.width, r.height + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		string value = "";
		public Color color = Color.white;
		public int fontSize;
		public Material material = new Material();
		/// <summary>Every change is printed once the scene has started.</summary>
		public string text
		{
			get { return value; }
			set {
				if (value == this.value) return;
				this.value = value;
				if (Engine.started) Engine.Print(gameObject.name + ": " + value);
			}
		}
	}

	public class GUISkin : Object { }

	/// <summary>Immediate GUI: what was drawn in the last frame is kept; a button is pressed by a mouse press inside it.</summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<string> drawn = new List<string>();
		internal static void Reset () { drawn.Clear(); }

		public static bool Button (Rect r, string text)
		{
			drawn.Add("button \"" + text + "\" " + r);
			var m = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			// True on a press inside the rectangle; Unity's button reports a click on mouse
			// release over it.
			return Input.mouseDown && r.Contains(m);
		}
		public static void Label (Rect r, string text) { drawn.Add("label \"" + text + "\" " + r); }
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	/// <summary>Stores parameters; the host sets the current state with Play, as a controller would.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<int, object> values = new Dictionary<int, object>();
		int state, changedFrame = -1;
		public float speed = 1;

		public static int StringToHash (string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}
		public void SetBool (int id, bool value)
		{
			if (GetBool(id) != value) changedFrame = Time.frameCount;
			values[id] = value;
		}
		public void SetBool (string name, bool value) { SetBool(StringToHash(name), value); }
		public bool GetBool (int id) { object v; return values.TryGetValue(id, out v) && (bool)v; }
		public bool GetBool (string name) { return GetBool(StringToHash(name)); }
		public void SetFloat (int id, float value) { values[id] = value; }
		public void SetFloat (string name, float value) { SetFloat(StringToHash(name), value); }
		public void SetFloat (int id, float value, float dampTime, float deltaTime)
		{
			float now = GetFloat(id);
			SetFloat(id, dampTime <= 0 ? value : now + (value - now) * Mathf.Clamp01(deltaTime / dampTime));
		}
		public float GetFloat (int id) { object v; return values.TryGetValue(id, out v) ? (float)v : 0; }
		public float GetFloat (string name) { return GetFloat(StringToHash(name)); }
		/// <summary>
		/// The weight is discarded here; Unity stores it and blends the layer by it.
		/// </summary>
		public void SetLayerWeight (int layer, float weight) { }
		public void Play (string stateName) { state = StringToHash(stateName); }
		public void Play (int stateNameHash) { state = stateNameHash; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) { return new AnimatorStateInfo { nameHash = state }; }
		/// <summary>
		/// True only in the frame a SetBool changed a bool; Unity reports the controller's real
		/// transitions.
		/// </summary>
		public bool IsInTransition (int layer) { return changedFrame == Time.frameCount; }
	}

	public class AudioClip : Object { public AudioClip (string name) { this.name = name; } }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float pitch = 1;
		float level = 1;
		public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		internal void Awake () { if (playOnAwake && clip != null) isPlaying = true; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { oneShots.Add(clip); }
		/// <summary>
		/// volumeScale is ignored here; Unity scales the clip's volume by it.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale) { oneShots.Add(clip); }
		/// <summary>
		/// Does nothing here; Unity plays the clip from a temporary source at the position.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
	}
}
