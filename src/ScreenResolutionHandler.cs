using UnityEngine;

public class ScreenResolutionHandler : MonoBehaviour {

	private float defaultRatio = 5.0f/3.0f;
	
	// Use this for initialization
	void Start () {
	
		// Changing this scale requires scale up and down animations localscaling to be changed
		
		float ratio = ((float)Screen.width/Screen.height);
		Vector3 scale = this.transform.localScale;
		// Stretches x by the screen ratio over 5:3; a 16:9 screen (1.778) gives x scale ≈ 1.067.
		this.transform.localScale = new Vector3(ratio/defaultRatio, scale.y, scale.z);

		Debug.Log(this.transform.localScale.ToString());
	}
}
