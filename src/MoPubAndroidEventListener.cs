using UnityEngine;
using System.Collections;

/// <summary>
/// No script calls these handlers; the ad plug-in reaches them by name through Unity messaging, so
/// renaming one stops it receiving its event.
/// </summary>
public class MoPubAndroidEventListener : MonoBehaviour
{
	private bool initialize = true;
	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	void onAdLoadedEvent()
	{
		Debug.Log("onAdLoadedEvent");
		// Cleared on the first banner load only.
		if(initialize)
			initialize = false;

	}

	void onAdFailedEvent()
	{
		Debug.Log("onAdFailedEvent");
	}

	void onAdClickedEvent()
	{
		Debug.Log("onAdClickedEvent");
	}

	void onAdExpandedEvent()
	{
		Debug.Log("onAdExpandedEvent");
	}

	void onAdCollapsedEvent()
	{
		Debug.Log("onAdCollapsedEvent");
	}

	void onInterstitialLoadedEvent()
	{
		Debug.Log("onInterstitialLoadedEvent");
		StartCoroutine(delayLoad(1.0f));
	
	}

	IEnumerator delayLoad(float sec)
	{
		yield return new WaitForSeconds(sec);
	}

	void onInterstitialFailedEvent()
	{
		Debug.Log("onInterstitialFailedEvent");
	}

	void onInterstitialShownEvent()
	{
		Debug.Log("onInterstitialShownEvent");
	}

	void onInterstitialClickedEvent()
	{
		Debug.Log("onInterstitialClickedEvent");
	}

	void onInterstitialDismissedEvent()
	{
		Debug.Log("onInterstitialDismissedEvent");
	}
}
