using UnityEngine;

public class ToyScript : MonoBehaviour {

	private EyesAnimScript animScript;

	// Use this for initialization
	void Start () {
		// Needs an object tagged "eyes" carrying EyesAnimScript at Start.
		animScript = GameObject.FindGameObjectWithTag("eyes").GetComponent<EyesAnimScript>();
	}


	/// <summary>
	/// Not called from shown code; ends the eyes' crying.
	/// </summary>
	public void onCryComplete () {
		animScript.stopCrying();
	}
}
