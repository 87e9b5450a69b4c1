// Engine stand-in: objects, components, behaviours, transforms and coroutines, with Unity 4's names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name = "";
		internal bool destroyed;

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool (Object o) { return !IsNull(o); }
		public static bool operator == (Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object && this == (Object)o || o == null && IsNull(this); }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString () { return name; }

		public static void Destroy (Object obj) { Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Engine.ScheduleDestroy(obj, t); }
		public static Object Instantiate (Object original) { return Engine.Clone(original, null, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static Object[] FindObjectsOfType (Type type) { return Engine.ActiveComponents().Where(type.IsInstanceOfType).ToArray(); }
		public static Object FindObjectOfType (Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, prefab;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject () : this("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents (Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }
		public Component GetComponentInChildren (Type type)
		{
			if (!activeInHierarchy && Engine.started) return null;
			Component c = GetComponent(type);
			if (c) return c;
			foreach (Transform t in transform)
				if ((c = t.gameObject.GetComponentInChildren(type))) return c;
			return null;
		}
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			// The name is copied once here. In Unity a component's name is always its GameObject's
			// name, so a later rename shows on components there but not in this stub.
			c.name = name;
			components.Add(c);
			if (Engine.started && activeInHierarchy) Engine.Wake(c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public void SendMessage (string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool found = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed) found |= Engine.Call(b, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>
		/// A name containing '/' is matched whole here, while Unity reads it as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component[] GetComponents (Type type) { return gameObject.GetComponents(type); }
		public Component GetComponentInChildren (Type type) { return gameObject.GetComponentInChildren(type); }
		public Component GetComponentInParent (Type type)
		{
			for (Transform t = transform; t != null; t = t.parent) {
				Component c = t.gameObject.GetComponent(type);
				if (c) return c;
			}
			return null;
		}
		public void SendMessage (string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Light light { get { return gameObject.light; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awake, started;
		public bool enabled
		{
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awake && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print (object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal double resumeAt;
		internal Coroutine waitFor;
		internal int lastFrame;
	}

	/// <summary>
	/// The required types are ignored and nothing is added. Unity adds the required components when
	/// this component is added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } public RequireComponent (Type a, Type b) { } }
	public class ExecuteInEditMode : Attribute { }
	public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }

	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Transform Find (string n) { return children.FirstOrDefault(c => c.gameObject.name == n); }
		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }

		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public Vector3 TransformPoint (float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate (float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
		public void Rotate (Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate (Vector3 euler, Space space)
		{
			if (space == Space.Self) localRotation = localRotation * Quaternion.Euler(euler);
			else rotation = Quaternion.Euler(euler) * rotation;
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt (Transform target) { LookAt(target.position); }
		public void LookAt (Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt (Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}
