/*
 * Pulses an object's scale: it lerps toward the start scale plus scaleSize, then back, switching
 * direction when the x scale is within 0.05 of each target.
 */
using UnityEngine;

public class PositionAnimationScript : MonoBehaviour {
	
	bool back = false;
	public Vector3 scaleSize = new Vector3(0.5f, 0.5f, 0.5f);
	public float scaleSpeed = 0.1f;
	Vector3 startScale;

	// Use this for initialization
	void Start () {
		startScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if (!back) {
			transform.localScale = Vector3.Lerp (transform.localScale, startScale + scaleSize, scaleSpeed);
			// Only x is checked, so when the axes of scaleSize differ, the direction switches on x
			// alone.
			if (Mathf.Abs (transform.localScale.x - startScale.x - scaleSize.x) < 0.05f) {
				back = true;
			}
		} else {
			transform.localScale = Vector3.Lerp (transform.localScale, startScale, scaleSpeed);
			if (Mathf.Abs (transform.localScale.x - startScale.x) < 0.05f) {
				back = false;
			}
		} 
	
	}
}
