// Stand-in for the Unity engine (not Unity's code): the player loop that the example host
// drives. The host registers the scenes and builds their objects; a frame runs contacts, Start,
// Update, coroutines and destruction, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameStep = 0.05f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		public static int scene = -1;
		public static int loads;
		public static bool quit;
		internal static int pending = -1;
		internal static readonly List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();
		static bool loading;

		internal class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator routine;
			public float wait;
			public bool stopped;
		}

		/// <summary>
		/// Replaces the scene: the old objects go, the scene's builder makes the new ones, and
		/// the active ones get Awake.
		/// </summary>
		public static void Open (int index) {
			foreach (GameObject o in objects)
				o.inScene = false;
			objects.Clear ();
			routines.Clear ();
			doomed.Clear ();
			touching.Clear ();
			scene = index;
			loads++;
			pending = -1;
			loading = true;
			try {
				scenes [index].Value ();
			} finally {
				loading = false;
			}
			Wake ();
		}

		public static void Frame () {
			Time.deltaTime = frameStep * Time.timeScale;
			Contacts ();
			foreach (Behaviour b in Active<Behaviour> ())
				if (Live (b) && !b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (Behaviour b in Active<Behaviour> ())
				if (Live (b) && b.started)
					Call (b, "Update");
			RunRoutines ();
			List<KeyValuePair<GameObject, float>> left = new List<KeyValuePair<GameObject, float>> ();
			foreach (KeyValuePair<GameObject, float> d in doomed)
				if (d.Value <= 1e-4f)
					Detach (d.Key);
				else
					left.Add (new KeyValuePair<GameObject, float> (d.Key, d.Value - Time.deltaTime));
			doomed.Clear ();
			doomed.AddRange (left);
			Input.Clear ();
			if (pending >= 0)
				Open (pending);
		}

		static bool Live (Behaviour b) {
			return b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// The components of type T on the scene's active objects, in the order they were made.
		/// </summary>
		public static List<T> Active<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy)
					found.AddRange (o.GetComponents<T> ());
			return found;
		}

		/// <summary>
		/// Takes an object and its children out of the scene: a prefab, or a destroyed object.
		/// </summary>
		public static void Detach (GameObject go) {
			go.transform.parent = null;
			Leave (go);
		}

		static void Leave (GameObject go) {
			go.inScene = false;
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				Leave (child.gameObject);
		}

		/// <summary>
		/// Calls Awake once on each active behaviour that has not had it.
		/// </summary>
		internal static void Wake () {
			if (loading)
				return;
			foreach (Behaviour b in Active<Behaviour> ())
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
		}

		/// <summary>
		/// Calls a method of a script by name, if it has one; an exception is logged and play goes
		/// on.
		/// </summary>
		public static object Call (object target, string method, params object[] args) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (target.GetType (), method);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods [key] = m = key.Key.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
				return null;
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, string name, IEnumerator routine) {
			if (routine == null) {
				Debug.Log ("Coroutine '" + name + "' couldn't be started");
				return;
			}
			Routine r = new Routine { owner = owner, name = name, routine = routine };
			routines.Add (r);
			Resume (r);
		}

		internal static void StopRoutines (Predicate<Routine> match) {
			foreach (Routine r in routines)
				if (match (r))
					r.stopped = true;
		}

		static void Resume (Routine r) {
			bool more;
			try {
				more = r.routine.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e);
				more = false;
			}
			if (!more)
				r.stopped = true;
			WaitForSeconds w = r.routine.Current as WaitForSeconds;
			r.wait = w == null ? 0f : w.seconds;
		}

		/// <summary>
		/// Waits run in game time from the frame they begin, so nothing resumes while timeScale
		/// is 0. Routines started during this pass are counted in it, as if started in Update.
		/// </summary>
		static void RunRoutines () {
			for (int i = 0; i < routines.Count; i++) {
				Routine r = routines [i];
				if (r.stopped)
					continue;
				if (!r.owner.gameObject.inScene || !r.owner.gameObject.activeInHierarchy) {
					r.stopped = true;
					continue;
				}
				if (r.wait <= 1e-4f)
					Resume (r);
				r.wait -= Time.deltaTime;
			}
			routines.RemoveAll (r => r.stopped);
		}

		/// <summary>
		/// Sends OnTriggerEnter to both objects of each pair of active colliders that began to
		/// overlap since the last frame.
		/// </summary>
		static void Contacts () {
			List<Collider> colliders = Active<Collider> ();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider> (a, b);
					now.Add (pair);
					if (!touching.Contains (pair)) {
						Send (a.gameObject, b);
						Send (b.gameObject, a);
					}
				}
			touching = now;
		}

		static void Send (GameObject go, Collider other) {
			if (go.inScene)
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ())
					Call (mb, "OnTriggerEnter", other);
		}

		/// <summary>
		/// A collider tagged tag touches the object, as an animated limb would.
		/// </summary>
		public static void Touch (GameObject target, string tag) {
			GameObject limb = new GameObject (tag);
			limb.tag = tag;
			Detach (limb);
			Send (target, limb.AddComponent<Collider> ());
		}

		internal static GameObject Clone (GameObject original) {
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree (original, map);
			root.name = original.name + "(Clone)";
			foreach (object copy in map.Values)
				if (copy is Behaviour)
					for (Type t = copy.GetType (); t != typeof (Object); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = f.GetValue (copy), inClone;
							if (value != null && map.TryGetValue (value, out inClone))
								f.SetValue (copy, inClone);
						}
			return root;
		}

		static GameObject CloneTree (GameObject original, Dictionary<object, object> map) {
			GameObject go = new GameObject (original.name);
			go.tag = original.tag;
			go.active = original.activeSelf;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			map [original] = go;
			map [original.transform] = go.transform;
			foreach (Component c in original.components)
				if (!(c is Transform)) {
					Component copy = (Component)c.Copy ();
					copy.gameObject = go;
					Behaviour b = copy as Behaviour;
					if (b != null)
						b.awoken = b.started = false;
					go.components.Add (copy);
					map [c] = copy;
				}
			foreach (Transform child in original.transform.children)
				CloneTree (child.gameObject, map).transform.parent = go.transform;
			return go;
		}
	}
}
