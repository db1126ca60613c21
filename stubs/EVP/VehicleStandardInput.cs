// Stand-in for Edy's Vehicle Physics (not its code): hands the player's touch input to the
// target vehicle.
namespace EVP {
	public class VehicleStandardInput : UnityEngine.MonoBehaviour {
		public VehicleController target;

		public void Throttle1 () {
			target.throttleInput = 1f;
		}

		public void Throttle (float value) {
			target.throttleInput = value;
		}

		public void HandBrake (float value) {
			target.handbrakeInput = value;
		}

		public void BrakeDown (float value) {
			target.brakeInput = value;
		}

		/// <summary>
		/// Steering holds from a button's down until its up.
		/// </summary>
		public void OnRightDown () {
			target.steerInput = 1f;
		}

		public void OnRightUp () {
			target.steerInput = 0f;
		}

		public void OnleftDown () {
			target.steerInput = -1f;
		}

		public void OnleftUp () {
			target.steerInput = 0f;
		}

		/// <summary>
		/// Flips between forward and reverse.
		/// </summary>
		public void OnToggleClick () {
			target.direction = -target.direction;
		}
	}
}
