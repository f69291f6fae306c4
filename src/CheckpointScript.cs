/*
 * Checkpoint pickup: on spawn it registers with the game mode and sets the goal marker; when the
 * player enters, it disables its colliders, and 0.2 s later it reports the pass, adds time, has
 * its spawn point make the next one and shrinks away.
 */
using UnityEngine;

public class CheckpointScript : MonoBehaviour {

	public float timeToAdd;
	public bool flyAnimation = true;
	bool passed = false;
	CheckpointBornPositionScript parentPosition;

	// Use this for initialization
	void Start () {
		GameManager.instance.registerCheckpoint();
		GameManager.instance.goalPosition = this.transform.position + new Vector3(0, -2.5f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (passed){
		this.transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, 0.07f);
			if (flyAnimation){
			this.transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(-1, 1, 0), 0.7f);
			}
			// Lerping by 0.07 each frame only approaches zero, so the object is destroyed once its
			// scale drops under 0.01.
			if (this.transform.localScale.x < 0.01f){
				Destroy(this.gameObject);
			}
		}	
	}

	void OnTriggerEnter(Collider collider){
		if (passed) {
			return;
		}
		if(LayerMask.LayerToName (collider.gameObject.layer) == "Player"){
			// Colliders are switched off at once because passed is only set after the 0.2 s delay,
			// so no further trigger fires in between.
			this.GetComponent <BoxCollider>().enabled = false;

			CapsuleCollider[] colliders = this.GetComponentsInChildren <CapsuleCollider>();
			foreach(CapsuleCollider coll in colliders) {
				coll.enabled = false;
			}

			Invoke ("makePassed", 0.2f);
		}
	}

	void makePassed (){
		if (parentPosition != null) {
			parentPosition.checkPointPassedEvent();
		}
		GameManager.instance.timerTime += this.timeToAdd + GameManager.instance.getCurrentLevel().checkPointTimeToAdd;
		GameManager.instance.enterPositionEvent("checkpoint");
		this.passed = true;
	}


	public void setParentPosition (CheckpointBornPositionScript parent){
		this.parentPosition = parent;
	}






}
