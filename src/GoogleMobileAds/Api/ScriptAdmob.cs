/*
 * Declares an empty component and an event-argument type carrying one message string.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class ScriptAdmob : MonoBehaviour {
}

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message {
			get;
			set;
		}
	}
}
