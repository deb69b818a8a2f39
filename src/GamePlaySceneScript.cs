/*
 * Sets up the treatment scene: it requests and shows ads, then randomly keeps either the boy or
 * the girl patient and records the choice in Constants.PatientSelected, which the other scripts
 * read.
 */
using System;
using UnityEngine;



public class GamePlaySceneScript : MonoBehaviour {

	public GameObject toyGameObj;
	public GameObject CharBoy;
	public GameObject CharGirl;


	void Start()
	{
		Constants.RequestAdMobInterstitial();
		Constants.ShowAdmobBanner();

		CharBoy.SetActive(true);
		CharGirl.SetActive(true);

		System.Random rnd = new System.Random();
		// Next(0, 10) gives 0 to 9. Values 0 to 5 (six in ten) hide the girl and set 1; values 6
		// to 9 hide the boy and set 2.
		int index = rnd.Next(0, 10);

		if (index <= 5)
		{
			GameObject.FindGameObjectWithTag("PatientChildGirl").SetActive(false);
			Constants.PatientSelected = 1;
		}
		else if (index > 5)
		{
			GameObject.FindGameObjectWithTag("PatientChildBoy").SetActive(false);
			Constants.PatientSelected = 2;
		}

	}

	public void OnToyButtonClick()
	{
		if (!toyGameObj.animation.isPlaying)
		{
			toyGameObj.animation.wrapMode = WrapMode.Once;
			toyGameObj.animation.Play();
		}
	}
}
