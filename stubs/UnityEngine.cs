// Stand-in for the Unity engine, the host of these scripts: it is not Unity and renders, plays and
// loads nothing. Only the members that src/ and example/ call, enough for the scripts to run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public static T Instantiate<T>(T original) where T : Object {
			GameObject copy = (original as GameObject).clone (original.name + "(Clone)");
			foreach (Component c in copy.GetComponentsInChildren<Component> ())
				GameObject.send (c, "Awake", null);
			return copy as T;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T> (); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T> (); }

		internal Component copy(GameObject owner) {
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component { }

	public class ScriptableObject : Object { }

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		List<Component> components = new List<Component> ();

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			components.Add (transform);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			send (c, "Awake", null);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponentsInChildren<T>() {
			return components.OfType<T> ().Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray ())
				send (c, methodName, new[] { value });
		}

		internal GameObject clone(string copy_name) {
			GameObject copy = new GameObject (copy_name) { tag = tag };
			foreach (Component c in components.Where (c => !(c is Transform)))
				copy.components.Add (c.copy (copy));
			foreach (Transform child in transform.children)
				child.gameObject.clone (child.gameObject.name).transform.SetParent (copy.transform);
			return copy;
		}

		internal static void send(Component c, string methodName, object[] args) {
			MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A component without the method is skipped silently here, whereas Unity's SendMessage
			// logs a missing-receiver error by default.
			if (m != null)
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();

		public Transform FindChild(string childName) { return children.Find (t => t.gameObject.name == childName); }

		/// <summary>
		/// Only adds to the new parent's list and leaves the old one's, unlike Unity, which moves
		/// the transform.
		/// </summary>
		public void SetParent(Transform parent) { parent.children.Add (this); }
	}

	public class SpriteRenderer : Component {
		public Color color = Color.white;
	}

	public class Collider2D : Component { }

	public class AudioSource : Component {
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true once set here; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		string state = "";

		public void SetBool(string boolName, bool value) { bools [boolName] = value; }

		public bool GetBool(string boolName) { return bools.TryGetValue (boolName, out bool value) && value; }

		public void Play(string stateName) { state = stateName; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo (state); }
	}

	public struct AnimatorStateInfo {
		string state;

		internal AnimatorStateInfo(string state) { this.state = state; }

		public bool IsName(string stateName) { return state == stateName; }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }

		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1); } }

		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect { }

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public static class Input {
		public static Vector2 mouseScrollDelta;
	}

	public static class Time {
		/// <summary>
		/// A settable field here; Unity's Time.time is read-only and advances by itself.
		/// </summary>
		public static float time;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float value { get { return (float)random.NextDouble (); } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine (message); }
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Scrollbar : Component {
		float current;

		public float value { get { return current; } set { current = Math.Clamp (value, 0f, 1f); } }
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		static Scene active;

		/// <summary>
		/// Only renames the scene; Unity really loads it, finishing in the next frame.
		/// </summary>
		public static void LoadScene(string sceneName) { active.name = sceneName; }

		public static Scene GetActiveScene() { return active; }
	}
}
