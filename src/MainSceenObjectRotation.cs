/*
 * Sways the object about its z axis, reversing once the angle passes 10 or -10 degrees.
 */
using UnityEngine;

public class MainSceenObjectRotation : MonoBehaviour {

	private float rotation;
	private float offset = 5;
	public float intensity = 0.5f;
	
	void Start () {
		rotation = transform.localEulerAngles.z;
		// Maps angles above 180 to negatives so the bounds of 10 and -10 work.
		if (rotation > 180) {
			rotation -= 360;
		}
	}
	
	void Update () {
		rotation = rotation + offset * intensity * Time.deltaTime;
		
		if (rotation > 10) {
			offset = -5;
		} else if (rotation < -10) {
			offset = 5;
		}
		
		transform.localRotation = Quaternion.Euler(new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, rotation));
	}
}
