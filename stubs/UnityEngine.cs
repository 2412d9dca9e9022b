// Stand-in for the Unity engine's core API (UnityEngine): only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class SerializeFieldAttribute : Attribute {
	}

	public class Object {
		public string name { get; set; }

		public static GameObject Instantiate (GameObject original) {
			GameObject copy = original.Copy ();
			copy.name = original.name + "(Clone)";
			return copy;
		}

		/// <summary>
		/// As in the engine, the object leaves the scene at the end of the frame.
		/// </summary>
		public static void Destroy (GameObject obj) {
			PlayerLoop.destroyed.Add (obj);
		}

		/// <summary>
		/// Takes a root object, as in the engine.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; }
		internal bool kept, destroyed;

		public GameObject () : this (new Component[] { new RectTransform () }) {
		}

		GameObject (IEnumerable<Component> list) {
			name = "New Game Object";
			activeSelf = true;
			foreach (Component c in list) {
				Attach (c);
			}
			PlayerLoop.Scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (destroyed) {
				throw new InvalidOperationException (name + " was destroyed and can't be used");
			}
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Attach (new T ());
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		internal IEnumerable<Component> Components { get { return components; } }

		Component Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>
		/// Copies the whole hierarchy with its components; each copy gets state of its own.
		/// </summary>
		internal GameObject Copy () {
			GameObject copy = new GameObject (components.Select (c => c.Copy ()).ToList ()) { name = name, activeSelf = activeSelf };
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild (i).gameObject.Copy ().transform.SetParent (copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal virtual Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Console.WriteLine (message);
		}

		/// <summary>
		/// Runs the routine to its first yield now, then one step a frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				PlayerLoop.coroutines.Add (routine);
			}
		}
	}

	public class Transform : Component {
		List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public int childCount { get { return children.Count; } }

		public void SetParent (Transform newParent) {
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (parent != null) {
				parent.children.Add (this);
			}
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string childName) {
			return children.Find (c => c.gameObject.name == childName);
		}

		internal override Component Copy () {
			Transform copy = (Transform)base.Copy ();
			copy.children = new List<Transform> ();
			copy.parent = null;
			return copy;
		}
	}

	/// <summary>
	/// Its height is the size's y; there are no anchors.
	/// </summary>
	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
		public Rect rect { get { return new Rect { height = sizeDelta.y }; } }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Rect {
		public float height;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text;
	}

	/// <summary>
	/// There is no speaker: Play writes the clip's name, and the source stays busy until the next frame.
	/// </summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		int playedFrame = -1;
		public bool isPlaying { get { return playedFrame == PlayerLoop.frameCount; } }

		public void Play () {
			playedFrame = PlayerLoop.frameCount;
			Console.WriteLine ("Playing clip " + clip.name);
		}
	}

	public static class Mathf {
		public static int CeilToInt (float f) {
			return (int)Math.Ceiling (f);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public enum KeyCode {
		Escape,
		Mouse0
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) {
			return PlayerLoop.keys.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return GetKeyDown (KeyCode.Mouse0 + button);
		}
	}

	/// <summary>
	/// Values are kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}
	}

	/// <summary>
	/// There is no screen: a level that is asked for or loaded is written as one line. There are no
	/// other levels, so loading one only unloads the current one at the end of the frame.
	/// </summary>
	public static class Application {
		public static void LoadLevel (string levelName) {
			Console.WriteLine ("Loading level " + levelName);
			foreach (GameObject obj in PlayerLoop.Scene.Where (o => o.transform.parent == null && !o.kept)) {
				Object.Destroy (obj);
			}
		}

		public static AsyncOperation LoadLevelAsync (int index) {
			AsyncOperation load = new AsyncOperation { level = index };
			PlayerLoop.loads.Add (load);
			return load;
		}
	}

	public class AsyncOperation {
		internal int level;
		public bool isDone { get; private set; }
		public float progress { get; private set; }

		internal bool Step () {
			progress += 0.25f;
			isDone = progress >= 1f;
			if (isDone) {
				Console.WriteLine ("Loaded level " + level);
			}
			return isDone;
		}
	}
}
