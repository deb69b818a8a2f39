/*
 * Steps the object down 5 units every 50 ms of real time and snaps it back to its enable position
 * once it is more than 20 below it. After two snaps it deactivates itself.
 */
using UnityEngine;
using System;

public class dropAnimScript : MonoBehaviour {

	private DateTime timeForLastAnim;
	private Vector3 startPosition;
	private int counter;

	// Use this for initialization
	void Start () {
		timeForLastAnim = System.DateTime.Now;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Zeroing the counter lets a later enable play two more drops from the new start recorded
		// in OnEnable.
		if (counter > 1) {
			this.gameObject.SetActive(false);
			counter = 0;
		}
		
		if ((System.DateTime.Now.Subtract(timeForLastAnim)).TotalMilliseconds > 50) {

			// From the start, steps reach 25 below it before the snap; the same step then moves it
			// 5 down again.
			if (transform.position.y + 20 < startPosition.y) {
				transform.position = startPosition;
				counter ++;
			}

			transform.position = new Vector3(transform.position.x, transform.position.y-5, transform.position.z);
			timeForLastAnim = System.DateTime.Now;
		}
	}

	void OnEnable () {
		startPosition = transform.position;
	}

	void OnDisable () {
	
	}
}
