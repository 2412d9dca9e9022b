// Stand-in for the engine's frame loop (not engine API): the host and the tests call Frame to run one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine {
	public static class PlayerLoop {
		public static readonly List<GameObject> Scene = new List<GameObject> ();
		public static int frameCount { get; private set; }
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour> ();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static readonly Queue<Action> answers = new Queue<Action> ();
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator> ();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		internal static readonly List<GameObject> destroyed = new List<GameObject> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		/// <summary>
		/// A stand-in's answer, handed on at the start of the next frame.
		/// </summary>
		internal static void Post (Action answer) {
			answers.Enqueue (answer);
		}

		static List<MonoBehaviour> Behaviours () {
			return Scene.Where (o => o.activeInHierarchy).SelectMany (o => o.Components).OfType<MonoBehaviour> ().ToList ();
		}

		static bool Pending { get { return answers.Count > 0 || coroutines.Count > 0 || loads.Count > 0 || destroyed.Count > 0 || Behaviours ().Any (b => !started.Contains (b)); } }

		/// <summary>
		/// Runs one frame; the keys given are down for this frame only.
		/// </summary>
		public static void Frame (params KeyCode[] down) {
			keys.UnionWith (down);
			for (int n = answers.Count; n > 0; n--) {
				answers.Dequeue () ();
			}
			List<IEnumerator> routines = coroutines.ToList ();
			List<MonoBehaviour> behaviours = Behaviours ();
			foreach (MonoBehaviour b in behaviours.Where (awoken.Add).ToList ()) {
				Send (b, "Awake");
			}
			foreach (MonoBehaviour b in behaviours.Where (started.Add).ToList ()) {
				Send (b, "Start");
			}
			foreach (MonoBehaviour b in behaviours) {
				Send (b, "Update");
			}
			foreach (IEnumerator routine in routines.Where (r => !r.MoveNext ())) {
				coroutines.Remove (routine);
			}
			loads.RemoveAll (load => load.Step ());
			foreach (GameObject obj in destroyed) {
				obj.transform.SetParent (null);
				Remove (obj.transform);
			}
			destroyed.Clear ();
			keys.Clear ();
			frameCount++;
		}

		/// <summary>
		/// Runs frames until nothing is pending, a hundred at most.
		/// </summary>
		public static void Settle () {
			for (int n = 0; Pending && n < 100; n++) {
				Frame ();
			}
		}

		static void Send (MonoBehaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (behaviour, null);
			}
		}

		static void Remove (Transform t) {
			GameObject obj = t.gameObject;
			if (Scene.Remove (obj)) {
				foreach (MonoBehaviour b in obj.Components.OfType<MonoBehaviour> ().Where (awoken.Contains)) {
					Send (b, "OnDestroy");
				}
				obj.destroyed = true;
			}
			for (int i = 0; i < t.childCount; i++) {
				Remove (t.GetChild (i));
			}
		}

		/// <summary>
		/// A fresh start for a test: an empty scene and stand-ins as new.
		/// </summary>
		internal static void Reset () {
			Scene.Clear ();
			awoken.Clear ();
			started.Clear ();
			answers.Clear ();
			coroutines.Clear ();
			loads.Clear ();
			destroyed.Clear ();
			keys.Clear ();
			PlayerPrefs.values.Clear ();
			Advertisement.ready = true;
			Advertisement.result = ShowResult.Finished;
			AndroidInAppPurchaseManager.Reset ();
		}
	}
}
