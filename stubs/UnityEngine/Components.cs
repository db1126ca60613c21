// Stand-in for the Unity engine (not Unity's code): plain physics, cameras, navigation,
// animation, sound and assets. Colliders are spheres; art and sounds are named placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A sphere; OnTriggerEnter goes to both objects when two begin to overlap.
	/// </summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public static class Physics {
		/// <summary>
		/// The nearest active collider whose sphere the ray enters in front of its origin; one
		/// that holds the origin is not hit.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Engine.Active<Collider> ()) {
				Vector3 m = ray.origin - c.transform.position;
				float b = Vector3.Dot (m, ray.direction);
				float disc = b * b - (Vector3.Dot (m, m) - c.radius * c.radius);
				if (disc < 0f)
					continue;
				float t = -b - (float)Math.Sqrt (disc);
				if (t >= 0f && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return Engine.Active<Camera> ().Find (c => c.CompareTag ("MainCamera")); }
		}

		public Ray ScreenPointToRay (Vector3 position) {
			float scale = (float)Math.Tan (fieldOfView / 2f / Quaternion.degrees) / (Screen.height / 2f);
			Vector3 local = new Vector3 ((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 1f);
			return new Ray (transform.position, transform.rotation * local);
		}
	}

	/// <summary>
	/// Walks its object straight to the destination at speed, until stopped.
	/// </summary>
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 destination;
		bool hasPath, stopped;

		public bool SetDestination (Vector3 target) {
			destination = target;
			hasPath = true;
			return true;
		}

		public void Stop () {
			stopped = true;
		}

		public void Resume () {
			stopped = false;
		}

		void Update () {
			if (!hasPath || stopped)
				return;
			Vector3 way = destination - transform.position;
			float stepLength = speed * Time.deltaTime;
			transform.position = way.magnitude <= stepLength ? destination : transform.position + way.normalized * stepLength;
		}
	}

	/// <summary>
	/// Plays named clips; a clip goes on until another is played.
	/// </summary>
	public class Animation : Behaviour {
		public string playing;

		public bool Play (string animation) {
			playing = animation;
			return true;
		}

		public bool IsPlaying (string animation) {
			return playing == animation;
		}
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string boolName, bool value) {
			bools [boolName] = value;
		}
	}

	/// <summary>
	/// Keeps its clip and loop, and the clip it last played.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		public AudioClip played;

		public void Play () {
			played = clip;
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip oneShot) {
			played = oneShot;
		}
	}
}
