/*
 * Drops the object each frame with a sideways drift set by setDrop, which starts the loop, and
 * hands it to Recycle below a fixed height.
 */
using UnityEngine;
using System.Collections;

public class CryScript : MonoBehaviour {

	private const float RECYCLE_POS = -5;
	private const float xSpeed = 100f;
	private const float ySpeed = 450f;
	private float direction;
	Vector3 posVect;


	void Start () {
	}

	IEnumerator shoot() {

		while (true) {

			posVect = this.gameObject.transform.localPosition;
			yield return new WaitForEndOfFrame();

			this.gameObject.transform.localPosition = new Vector3(posVect.x + direction * (xSpeed * Time.deltaTime), posVect.y - ySpeed * Time.deltaTime, posVect.z);
			
			// Checks the position read before this frame's move.
			if (posVect.y < RECYCLE_POS)
				this.Recycle<CryScript>();
		}

	}

	public void setDrop(float pDir) {
		direction = pDir;
		StartCoroutine(shoot());
	}
}
