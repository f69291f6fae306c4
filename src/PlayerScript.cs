using UnityEngine;

/// <summary>
/// Checks the shared FullyDamaged flag every frame and triggers the death action once per wreck, and
/// counts down the time left on timed levels.
/// </summary>
public class PlayerScript : MonoBehaviour {

	void Awake ()
	{
		GameManager.instance.awakeGame ();
	}

	// Use this for initialization
	void Start () {
		// Expects an object named "Levels" followed by the selected car name, with at least one
		// child; otherwise this throws.
		GameObject.Find ("Levels"+Registry.getSelectedCar()).transform.GetChild (0).gameObject.SetActive(true) ;

	}
	
	// Update is called once per frame
	void Update () {
		if (Registry.getInt ("FullyDamaged") == 1&&!GameManager.instance.isGameFinished) {
			GameManager.instance.doDeathAction();
			// The flag is cleared right away so the death action runs only once. Time is then
			// stopped 5 seconds later.
			Registry.setInt("FullyDamaged",0);
			Invoke("stopTime",5.0f);

		}
		// Timed levels count down while the game runs, and are lost once, when time runs out.
		if (GameManager.instance.getCurrentLevel ().gameTimeLimit > 0 && GameManager.instance.timerTime > 0 && !GameManager.instance.isGameFinished) {
			GameManager.instance.timerTime = Mathf.Max (0, GameManager.instance.timerTime - Time.deltaTime);
			if (GameManager.instance.timerTime == 0) {
				GameManager.instance.timerFinished ();
			}
		}
	}

	private void stopTime(){
		TimerUtil.stopTime ();
	}

}
