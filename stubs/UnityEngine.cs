// A stand-in for the Unity engine: only the members that the scripts in src/ call, and the frame loop
// (Engine.Frame) that runs them. Nothing is drawn; keys are set by whoever drives the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
	public enum KeyCode { Mouse0 }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			float distance = Vector3.Distance(current, target);
			if (distance <= maxDistanceDelta) return target;
			return current + ((Vector3)target - current) * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion { public static Quaternion identity; }
	public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Input
	{
		// This frame's axes and keys, and the keys held in the frame before.
		public static Dictionary<string, float> axes = new();
		public static HashSet<KeyCode> keys = new(), lastKeys = new();
		/// <summary>
		/// An axis is returned exactly as set, without Unity's smoothing. A name never set gives 0,
		/// where Unity throws.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastKeys.Contains(key);
	}

	public class Object
	{
		/// <summary>
		/// The GameObject leaves the scene at once, whereas Unity waits until the end of the frame.
		/// A component passed here stays in place, unlike Unity, which removes it.
		/// </summary>
		public static void Destroy(Object obj) => Engine.scene.Remove(obj as GameObject);

		/// <summary>
		/// The rotation argument is ignored; Unity applies it to the copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<object, object> { [original] = original.MemberwiseClone() };
			foreach (Component c in original.components) copies[c] = c.MemberwiseClone();
			var copy = (GameObject)copies[original];
			copy.components = original.components.Select(c => (Component)copies[c]).ToList();
			// References into the original point into the copy.
			foreach (object o in copies.Values)
				for (Type t = o.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is object v && copies.TryGetValue(v, out object mine)) f.SetValue(o, mine);
			copy.transform.position = position;
			Engine.scene.Add(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public List<Component> components = new();
		public Transform transform => GetComponent<Transform>();

		// A new object runs in the loaded scene, as in Unity.
		public GameObject() { AddComponent<Transform>(); Engine.scene.Add(this); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class MonoBehaviour : Behaviour { }
	public class Transform : Component { public Vector3 position; }
	// A value, so that each copy of an Image keeps its own scale.
	public struct RectTransform { public Vector3 localScale; }
	public class Canvas : Behaviour { }

	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		public bool Touches(Vector3 center, float r) => Vector3.Distance(transform.position, center) < radius + r;
	}

	public static class Physics2D
	{
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => Engine.Running<Collider2D>().Where(c => c.Touches(point, radius)).ToArray();
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
	}

	public class AudioSource : Behaviour
	{
		public int plays;
		public void Play() => plays++;
	}

	public static class Gizmos { public static void DrawSphere(Vector3 center, float radius) { } }

	public static class Application
	{
		public static bool quit;
		public static void Quit() => quit = true;
	}

	public static class Engine
	{
		public static List<GameObject> scene = new();
		static HashSet<MonoBehaviour> awoken = new(), started = new();
		static HashSet<(Collider2D, Collider2D)> touching = new();

		public static List<T> Running<T>() => scene.SelectMany(g => g.components.OfType<T>()).ToList();

		// One frame: Awake and Start for new scripts, FixedUpdate, trigger contacts, Update.
		public static void Frame()
		{
			foreach (MonoBehaviour b in Running<MonoBehaviour>()) if (awoken.Add(b)) Send(b, "Awake");
			foreach (MonoBehaviour b in Running<MonoBehaviour>()) if (started.Add(b)) Send(b, "Start");
			foreach (MonoBehaviour b in Running<MonoBehaviour>()) Send(b, "FixedUpdate");
			// Every overlapping pair of colliders gets trigger messages, with no isTrigger or
			// Rigidbody2D check as Unity needs.
			List<Collider2D> colliders = Running<Collider2D>();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if (colliders[i].Touches(colliders[j].transform.position, colliders[j].radius)) now.Add((colliders[i], colliders[j]));
			foreach (var (a, b) in now.Except(touching)) { Contact(a, b, "OnTriggerEnter2D"); Contact(b, a, "OnTriggerEnter2D"); }
			foreach (var (a, b) in touching.Except(now)) { Contact(a, b, "OnTriggerExit2D"); Contact(b, a, "OnTriggerExit2D"); }
			touching = now;
			foreach (MonoBehaviour b in Running<MonoBehaviour>()) Send(b, "Update");
			Time.time += Time.deltaTime;
			Input.lastKeys = new(Input.keys);
		}

		// Tells the scripts on one collider's object about the other collider.
		static void Contact(Collider2D self, Collider2D other, string message)
		{
			foreach (MonoBehaviour s in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(s, message, other);
		}

		// A destroyed or unloaded object gets no more calls.
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			// The enabled flag is not checked, so a disabled script still gets FixedUpdate and
			// Update, which Unity skips.
			if (scene.Contains(b.gameObject)) b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public RectTransform rectTransform = new() { localScale = new Vector3(1, 1, 1) }; }
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string loaded;
		// Builds a scene's objects once it is loaded, as its scene file would; set by whoever plays the game.
		public static Action<string> sceneLoaded;

		public static void LoadScene(string sceneName)
		{
			// The scene is swapped within the call, whereas Unity finishes the load later in the
			// frame.
			Engine.scene.Clear();
			loaded = sceneName;
			sceneLoaded?.Invoke(sceneName);
		}
	}
}
