/*
 * Finish trigger: reports a "finish" event to the game mode when a Player-layer collider enters.
 */
using UnityEngine;

public class FinishPositionScript : MonoBehaviour {

	void OnTriggerEnter(Collider collider){
		if(LayerMask.LayerToName (collider.gameObject.layer) == "Player"){
			GameManager.instance.enterPositionEvent("finish");
		}
	}
}
