/*
 * Animates the syringe pusher after an injection is released on its target. startAnimation sets a
 * flag, and Update then moves the pusher down SPEED units per second. Once MOVE_DISTANCE units in
 * total have passed (about 0.83 seconds), it hands off to the tool kit, the thermometer and the
 * eyes.
 */
using UnityEngine;




public class SyringeScript : MonoBehaviour

{
	private const float MOVE_DISTANCE = 25f;
	private const float SPEED = 30f;
	public ToolKitHandler toolKitHandler;
	public GameObject Pusher;
	public ThermometerScript thermScript;
	public GameObject injection;
	public tk2dAnimatedSprite InjectionAnimation;
	private Vector3 startSyringePos;
	private Vector3 InjectionPos;
	private float moved;
	private bool isAnimating;
	// Use this for initialization
	void Awake ()
    {
	}
    void Start()
    {
        InjectionPos = injection.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update ()
    {
		animatePusher(Time.deltaTime);
	}
	
	public void animatePusher(float time)
    {
		if(isAnimating)
        {
            // ToolKitHandler.OnTouchEnd reads this value; once it is 1, that method's isInjection
            // check no longer snaps the tool back.
            Constants.isInjection = 1;
			moved += time * SPEED;
			Vector3 nextPos = new Vector3(Pusher.transform.localPosition.x, Pusher.transform.localPosition.y - time * SPEED, Pusher.transform.localPosition.z);
			Pusher.transform.localPosition = nextPos;
			if(moved >= MOVE_DISTANCE)
            {
				Debug.Log("Here we go");
				isAnimating = false;
				toolKitHandler.OnSyringeAnimationEnd();
				thermScript.onInjectionApplied();
				// Makes the pet cry by name through SendMessage, which requires an object tagged
				// eyes to exist.
				GameObject.FindGameObjectWithTag("eyes").SendMessage("startCrying");
                this.gameObject.SetActive(false);
                injection.SetActive(true);
            }
		}
	}

    void resetInjectionPos()
    {
        this.gameObject.transform.localPosition = new Vector3(121f,212f,312f);
    }
	
	public void startAnimation()
    {
		isAnimating = true;
	}
    void HideInjection()
    {
        this.gameObject.SetActive(false);
    }
}
