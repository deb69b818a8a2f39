/*
 * Drives a pet's idle eye animation and its crying state. While the pet is not crying, Update
 * picks a new eye animation about once per second and shows or hides the eyelid cover, iris and
 * red-eye objects to match. startCrying is reached by name through SendMessage from SyringeScript.
 * It saves which of those objects were visible, hides them, shows the crying eye, plays the mouth
 * animation and cry sound, makes the main sprite transparent and spawns tears on a timer.
 * stopCrying undoes each change using the values startCrying recorded, so the two calls must pair
 * up.
 */
using UnityEngine;
using System;

public class EyesAnimScript : MonoBehaviour {
	[SerializeField]
	private GameObject eyeBrows;
	[SerializeField]
	private GameObject ires;
	[SerializeField]
	private GameObject eyes;
	[SerializeField]
	private GameObject redEyes;

	private const float CRY_INTERVAL = .5f;
	[SerializeField]
	private GameObject GOEyeCover;

	[SerializeField]
	private GameObject CryEye;

	[SerializeField]
	private GameObject Mouth;

	public bool isCrying;

	/// <summary>
	/// Visibility of the eyelid cover, iris and red-eye objects, captured by startCrying so
	/// stopCrying can put them back.
	/// </summary>
	private bool stateEyeLid;
	private bool stateIres;
	private bool stateRedEye;

	private int mouthId;
	private tk2dAnimatedSprite mouthSprite;
	private tk2dSprite mainEyeSprite;
	private Color eyeColor;

	[SerializeField]
	private CryScript CryPrefab;
	/// <summary>
	/// Tear side toggle: false spawns the next tear on the left with drop direction -1, true spawns
	/// it on the right with +1.
	/// </summary>
	private bool cryFlag;

	private GameObject crySoundObj;
	
	tk2dSprite mSprite;
	Vector3 initialEyeBrowsPosition;
	private int spriteIdClosedEyes;
	private int spriteIdOpenEyes;
	Vector3 iresStartPosition;
	private int eyebrowAnimWait = 3;
	private int eyebrowAnimWaitCount = 0;

	private enum EyeAnims {
		Closed,
		Open,
		MoveLeft,
		MoveRight,
		MoveCenter,
		Viberate
	}
	
	private EyeAnims currentAnim = EyeAnims.Open;
	private DateTime timeForLastAnim;
	private const float cryDistance = 40f;

	// Use this for initialization
	void Start () {
		crySoundObj = GameObject.FindGameObjectWithTag("crysound");
		mSprite = gameObject.GetComponent<tk2dSprite>();
		iresStartPosition = ires.transform.localPosition;
		timeForLastAnim = DateTime.Now;
		mainEyeSprite = gameObject.GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!isCrying) {
			DateTime time = DateTime.Now;
			TimeSpan resultTime = time.Subtract(timeForLastAnim);
			// Elapsed time comes from DateTime.Now, so the one-second pace follows the system
			// clock and not Time.timeScale.
			if(resultTime.TotalSeconds > 1) {
				timeForLastAnim = DateTime.Now;
				currentAnim = getRandomAnimation();
				switch(currentAnim) {		
					case EyeAnims.Closed:
						GOEyeCover.SetActive(true);						
						break;
					case EyeAnims.Open:
						GOEyeCover.SetActive(false);
						ires.SetActive(true);
						redEyes.SetActive(true);
						break;					
					case EyeAnims.MoveLeft:
						break;
					case EyeAnims.MoveRight:
						break;					
					case EyeAnims.MoveCenter:
						break;					
					case EyeAnims.Viberate:
						break;											
				}				
			}
		}
	}

	private void startCrying() {
		if(!isCrying) {
			crySoundObj.audio.Play();
			isCrying = true;
			CryEye.SetActive(true);
			stateEyeLid = GOEyeCover.activeSelf;
			stateIres = ires.activeSelf;
			stateRedEye = redEyes.activeSelf;
			GOEyeCover.SetActive(false);
			ires.SetActive(false);
			redEyes.SetActive(false);
			mouthSprite = Mouth.GetComponent<tk2dAnimatedSprite>();
			mouthId = mouthSprite.spriteId;
			mouthSprite.Play();
			eyeColor = mainEyeSprite.color;
			// Alpha 0 hides the main eye sprite but keeps its RGB; stopCrying restores the full
			// color saved just above.
			mainEyeSprite.color = new Color(eyeColor.r, eyeColor.g, eyeColor.b, 0f);
			// Starts the tear loop at once and repeats it every CRY_INTERVAL (0.5) seconds until
			// CancelInvoke in stopCrying.
			InvokeRepeating("cryingAnimation", 0, CRY_INTERVAL);
		}
	}

	private void cryingAnimation() {
		Vector3 pos = gameObject.transform.position;
		// With the object at x = 100, successive calls spawn tears at x = 60, then x = 140, and so
		// on, since cryFlag starts false and flips after each spawn.
		pos = new Vector3(pos.x + (cryFlag ? cryDistance : -cryDistance), pos.y, pos.z);
		CryScript obj = ObjectPool.Spawn(CryPrefab, pos);
		obj.setDrop(cryFlag ? 1 : -1);
		cryFlag = !cryFlag;
	}

	public void stopCrying() {
		if(isCrying) {
			crySoundObj.audio.Stop();
			CancelInvoke("cryingAnimation");
			isCrying = false;
			CryEye.SetActive(false);
			GOEyeCover.SetActive(stateEyeLid);
			ires.SetActive(stateIres);
			redEyes.SetActive(stateRedEye);
			Mouth.GetComponent<tk2dAnimatedSprite>().Stop();
			mouthSprite.spriteId = mouthId;
			mainEyeSprite.color = eyeColor;
		}
	}

	/**
         * This function returns the random animation that will be the next anim
         * to be executed.
         **/
	private EyeAnims getRandomAnimation() {
		eyebrowAnimWaitCount++;
		// A Closed eye is always followed by Open, so a blink lasts one cycle; otherwise the
		// random integer divided by 6 is cast to an EyeAnims value.
		EyeAnims newRandomAnim = currentAnim == EyeAnims.Closed ? EyeAnims.Open : (EyeAnims)(Util.GetRandomInt(0,32)/6);

		if(newRandomAnim != EyeAnims.Closed && eyebrowAnimWaitCount > eyebrowAnimWait) {
		}
		return newRandomAnim;
	}
}
