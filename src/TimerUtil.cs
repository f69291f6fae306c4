using UnityEngine;

/// <summary>
/// Game time control; GameManager.awakeGame sets the time scale back to 1.
/// </summary>
public class TimerUtil {

	public static void stopTime (){
		Time.timeScale = 0;
	}
}
