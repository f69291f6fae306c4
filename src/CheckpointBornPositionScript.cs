/*
 * Spawn point that hides its own mesh; when its checkpoint is passed, it asks a random neighbour
 * to spawn the next one, so only a starter begins the chain.
 */
using UnityEngine;

public class CheckpointBornPositionScript : MonoBehaviour {

	public GameObject checkpointPrefab;
	public GameObject[] nearPositions;

	public bool isStarter;

	// Use this for initialization
	void Start () {
		this.GetComponent <MeshRenderer>().enabled = false;
		if (isStarter){
			sendBornCommandToRandomNearBornPosition();
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void sendBornCommandToRandomNearBornPosition() {
		Debug.Log (nearPositions.Length);
		Debug.Log (Random.Range(0, nearPositions.Length));
		if (nearPositions.Length > 0){
			// Random.Range with int bounds excludes the upper bound, so any index from 0 to
			// Length-1 can be picked, including a position already used.
			nearPositions[Random.Range(0, nearPositions.Length)].SendMessage("doBorn");
		}

	}

	public  void doBorn (){
		 GameObject point = (GameObject) Instantiate(checkpointPrefab);
		point.GetComponent<CheckpointScript>().setParentPosition(gameObject.GetComponent<CheckpointBornPositionScript>());
		point.transform.position = transform.position;
		point.transform.rotation =  transform.rotation;
	}

	public void checkPointPassedEvent(){
		sendBornCommandToRandomNearBornPosition();
	}

}
