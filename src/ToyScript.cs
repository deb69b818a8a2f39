using UnityEngine;

public class ToyScript : MonoBehaviour {

	private EyesAnimScript animScript;

	// Use this for initialization
	void Start () {
		// Needs an object tagged "eyes" carrying EyesAnimScript at Start.
		animScript = GameObject.FindGameObjectWithTag("eyes").GetComponent<EyesAnimScript>();
	}


	/// <summary>
	/// Sent by name from the toy animation's end event; ends the eyes' crying.
	/// </summary>
	public void onCryComplete () {
		animScript.stopCrying();
	}
}
