/*
 * Pulses x and y scale between 0.8 and 1.2, shrinking first; z is kept.
 */
using UnityEngine;

public class ScaleUpDownAnimation : MonoBehaviour {

	private float scale;
	private float offset = -1;
	public float intensity = 0.5f;
	
	void Start () {
		scale = transform.localScale.y;
	}
	
	void Update () {

		// At intensity 0.5, going from 1.2 down to 0.8 takes 0.8 seconds.
		scale = scale + offset * intensity * Time.deltaTime;
		
		if (scale > 1.2f) {
			scale = 1.2f;
			offset = -1;
		} else if (scale < 0.8f) {
			scale = 0.8f;
			offset = 1;
		}
		
		transform.localScale = new Vector3(scale, scale, transform.localScale.z);
	}

}
