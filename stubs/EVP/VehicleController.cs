// Stand-in for Edy's Vehicle Physics (not its code): a car that moves its transform plainly
// from its inputs each frame.
using System;
using UnityEngine;

namespace EVP {
	public class VehicleController : MonoBehaviour {
		public float throttleInput;
		public float brakeInput;
		public float handbrakeInput;
		public float steerInput;
		/// <summary>
		/// 1 drives forward, -1 in reverse.
		/// </summary>
		public int direction = 1;
		public float speed;
		public float acceleration = 8f;
		public float maxSpeed = 20f;
		public float brakeDeceleration = 16f;
		public float turnRate = 60f;

		void Update () {
			float dt = Time.deltaTime;
			speed = Math.Max (-maxSpeed, Math.Min (maxSpeed, speed + throttleInput * direction * acceleration * dt));
			float brake = Math.Max (brakeInput, handbrakeInput) * brakeDeceleration * dt;
			speed = speed > 0f ? Math.Max (0f, speed - brake) : Math.Min (0f, speed + brake);
			transform.Rotate (Vector3.up * (steerInput * turnRate * dt * Math.Sign (speed)));
			transform.Translate (Vector3.forward * (speed * dt));
		}

		/// <summary>
		/// Stops the car and sets it upright on its heading.
		/// </summary>
		public void ResetVehicle () {
			speed = 0f;
			transform.rotation = Quaternion.Euler (0f, transform.rotation.eulerAngles.y, 0f);
		}
	}
}
