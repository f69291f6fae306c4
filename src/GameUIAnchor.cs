using UnityEngine;

/// <summary>
/// Pins the object to the left or right screen edge, where half-width equals the aspect ratio
/// divided by 2. This holds only if the camera shows a view one unit tall.
/// </summary>
public class GameUIAnchor : MonoBehaviour {

	public bool right;
	public bool left;

	private float ratio = 1f;

	// Use this for initialization
	void Start () {

		// Worked once at Start, so a later change of resolution or orientation is not followed.
		// For example, 1920x1080 gives ratio 1.78 and places the edge at x = ±0.89.
		ratio = (float)Screen.width/(float)Screen.height;
		if(right){
			transform.position = new Vector3 (ratio/2, transform.position.y, transform.position.z);
		}
		// If both flags are set, left is applied last and so wins.
		if(left){
			transform.position = new Vector3 (-ratio/2, transform.position.y, transform.position.z);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
