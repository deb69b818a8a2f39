// Stand-ins for the ad SDKs (AdMob, PlayHaven, Chartboost): they fetch and show nothing, and each
// call prints one line saying what was asked.
using System;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public void LoadAd() { Console.WriteLine("Ad: banner loaded"); }
		public void Show() { Console.WriteLine("Ad: banner shown"); }
		public void Hide() { Console.WriteLine("Ad: banner hidden"); }
	}

	public class InterstitialAd
	{
		public void LoadAd() { Console.WriteLine("Ad: interstitial requested"); }
		public void Show() { Console.WriteLine("Ad: interstitial shown"); }
	}
}

namespace PlayHaven
{
	public static class PlayHavenManager
	{
		public static void ContentRequest(string placement) { Console.WriteLine("Ad: content placement " + placement); }
	}
}

namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static void CacheInterstitial() { Console.WriteLine("Ad: interstitial cached"); }
	}
}
