/*
 * Pulses x and y scale between 0.9 and 1.05, shrinking first; clamping at each bound flips the
 * direction.
 */
using UnityEngine;

public class ScaleUpDownAnimationForBlueButtons : MonoBehaviour {
	
	private float scale;
	private float offset = -1;
	public float intensity = 0.5f;
	
	void Start () {
		scale = transform.localScale.y;
	}
	
	void Update () {
		
		scale = scale + offset * intensity * Time.deltaTime;
		
		if (scale > 1.05f) {
			scale = 1.05f;
			offset = -1;
		} else if (scale < 0.9f) {
			scale = 0.9f;
			offset = 1;
		}
		
		transform.localScale = new Vector3(scale, scale, transform.localScale.z);
	}
	
}
