using UnityEngine;

namespace MSP_Input
{
	/// <summary>
	/// Turns the gyro on when it wakes and reads the device's roll from the gyro's gravity.
	/// </summary>
	public class GyroAccel : MonoBehaviour
	{
		void Awake()
		{
			Input.gyro.enabled = true;
		}

		/// <summary>
		/// Roll in degrees: 0 held upright in landscape (gravity -1, 0, 0 in device axes), positive
		/// tilted counter-clockwise.
		/// </summary>
		public static float GetRoll()
		{
			Vector3 gravity = Input.gyro.gravity;
			return Mathf.Atan2(gravity.y, -gravity.x) * Mathf.Rad2Deg;
		}
	}
}
