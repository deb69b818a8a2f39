/*
 * Pain meter that lights its bars one by one over a time budget and loads the fail scene when the
 * budget runs out.
 */
using UnityEngine;

public class ThermometerScript : MonoBehaviour
{
	public GameObject[] ThermometerArray;
	private float MAX_TIME = 150f;
	private float TIME_PER_PROBLEM = 90f;
	private float INJECTION_MULTIPLIER = 1.25f;
	private float timer;
	private bool isOver;
	private float divider;
	GameState gameState;
	private bool isStopped;
	
	// Use this for initialization
	void Awake ()
    {
		gameState = Util.GetGameStateScript();
		// The budget is 90 seconds per patient task; with 2 tasks and 10 bars, that gives 180
		// seconds, one bar per 18 seconds.
		MAX_TIME = TIME_PER_PROBLEM * gameState.SelectedPatient.Task.Count;
		divider = MAX_TIME / ThermometerArray.Length;
		print("Divier : " + divider);
		resetBars();
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(!isStopped && !isOver)
        {
			timer += Time.deltaTime;
			// The index lags by one bar: at 40 seconds with an 18-second divider it lights bar 1,
			// and before the first divider the index is -1 and is skipped.
			setBars((int)(timer/divider)-1, true);
			if(timer >= MAX_TIME)
            {
				isOver = true;
				Application.LoadLevel("SceneLevelFail");
			}
		}
	}

    public void onInjectionApplied()
    {
		// Stretches the budget: 180 becomes 225 and each bar 22.5 seconds; bars already lit stay
		// lit.
		MAX_TIME *= INJECTION_MULTIPLIER;
		divider = MAX_TIME / ThermometerArray.Length;
	}
	
	void setBars(int index, bool state)
    {
        if (index != -1 && index < ThermometerArray.Length)
        {
            ThermometerArray[index].SetActive(state);
        }
	}
	
	void resetBars()
    {
		foreach(GameObject item in ThermometerArray)
        {
			item.SetActive(false);
		}
	}
	
	public void stop()
    {
		isStopped = true;
	}
}
