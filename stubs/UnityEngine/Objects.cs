// Stand-in for the Unity engine (not Unity's code): objects, components and the transform
// hierarchy, with only the members that the game's scripts and the example host use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		internal Object Copy () {
			return (Object)MemberwiseClone ();
		}

		/// <summary>
		/// Clones a prefab with its children and components into the scene; references inside
		/// the prefab point into the clone.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = Engine.Clone (original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Wake ();
			return clone;
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0f);
		}

		/// <summary>
		/// The object goes at the end of the frame, or after t seconds of game time.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			Engine.doomed.Add (new KeyValuePair<GameObject, float> ((GameObject)obj, t));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag (string value) {
			return gameObject.tag == value;
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool awoken;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (string methodName) {
			Engine.StartRoutine (this, methodName, (IEnumerator)Engine.Call (this, methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartRoutine (this, null, routine);
		}

		public void StopCoroutine (string methodName) {
			Engine.StopRoutines (r => r.owner == this && r.name == methodName);
		}

		public void StopCoroutine (IEnumerator routine) {
			Engine.StopRoutines (r => r.routine == routine);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene = true;
		internal bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Objects that become active for the first time get their Awake now.
		/// </summary>
		public void SetActive (bool value) {
			bool waking = value && !active;
			active = value;
			if (waking)
				Engine.Wake ();
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		public T[] GetComponents<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (Component c in components)
				if (c is T)
					found.Add ((T)c);
			return found.ToArray ();
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		/// <summary>
		/// Keeps the local position and rotation; the host sets them after parenting.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string childName) {
			return children.Find (c => c.name == childName);
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		/// <summary>
		/// Turns the forward axis toward the point, keeping the object level on its roll.
		/// </summary>
		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude < 1e-6f)
				return;
			double yaw = Math.Atan2 (d.x, d.z), pitch = -Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler ((float)(pitch * Quaternion.degrees), (float)(yaw * Quaternion.degrees), 0f);
		}
	}
}
