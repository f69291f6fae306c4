/*
 * Button handlers that log a message and raise InputManager's shared gas or reverse flag.
 */
using UnityEngine;

public class GameUIEventController : MonoBehaviour {

	public void gasPedal(){
		Debug.Log ("gas");
		InputManager.gasPedal = true;
	}

	public void reversePedal(){
		Debug.Log ("reverse");
		InputManager.reversePedal = true;
	}
}
