using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using PlayHaven;
using ChartboostSDK;

public static class Constants {

	/// <summary>
	/// The five level tasks come first: LevelManagerScript.getTaskEnum maps pool indexes 0 to 4 onto
	/// this order. Injection is no level task; None is what lies past the end.
	/// </summary>
	public enum Task {
		RedEyes,
		Cuts,
		Bump,
		Pimple,
		RedNose,
		Injection,
		None
	}

	/// <summary>
	/// NONE is the syringe.
	/// </summary>
	public enum ToolType {
		NONE,
		DROPPER,
		ICE,
		SCISSOR,
		PIMPLE_REMOVER,
		BANDAGE
	}

	/// <summary>
	/// Names of the sprites that a tool's effect swaps in.
	/// </summary>
	public enum ToolEffect {
		bandageOnCut
	}

	public enum Scenes {
		MainMenu,
		Tutorial,
		Problem,
		LevelComplete,
		LevelFail
	}

	public static Scenes Last_Scene;
	public static Scenes Current_Scene;

	/// <summary>
	/// 1 the boy, 2 the girl, 0 none chosen yet.
	/// </summary>
	public static int PatientSelected;
	public static int isInjection;
	public static int NailsCount;
	public static int totalWaxCount;
	public static int selectedPet;
	public static int AD_COUNT;
	public static int isSoundActive = 1;
	public static Vector3 initialPosInj;

	/// <summary>
	/// The character sprite id of each patient's ModelId, 0 to 3.
	/// </summary>
	public static int[] Character_Array = { 4, 5, 6, 7 };

	private static BannerView banner = new BannerView();
	private static InterstitialAd interstitial = new InterstitialAd();

	/// <summary>
	/// Two items to each of the tutorial's three pages, one per tool.
	/// </summary>
	public static List<TutorialInfoObject> TutorialDataList() {
		List<TutorialInfoObject> list = new List<TutorialInfoObject>();
		list.Add(new TutorialInfoObject("Eye Drops", "Drop them on red eyes to clear the infection.", 10));
		list.Add(new TutorialInfoObject("Ice", "Hold the ice on the nose to melt the ear wax.", 11));
		list.Add(new TutorialInfoObject("Tweezers", "Pick the mites off the face.", 12));
		list.Add(new TutorialInfoObject("Scissors", "Cut every long nail.", 13));
		list.Add(new TutorialInfoObject("Bandage", "Cover the cut with a bandage.", 14));
		list.Add(new TutorialInfoObject("Injection", "Give an injection to get more time.", 15));
		return list;
	}

	public static void handleSound(GameObject soundButton) {
		AudioListener.volume = isSoundActive;
	}

	public static void loadBanner() {
		banner.LoadAd();
	}

	public static void ShowAdmobBanner() {
		banner.Show();
	}

	public static void hideAdmob() {
		banner.Hide();
	}

	public static void RequestAdMobInterstitial() {
		interstitial.LoadAd();
	}

	public static void ShowAdmonInterstitial() {
		interstitial.Show();
	}

	public static void ShowPHContent(string placement) {
		PlayHavenManager.ContentRequest(placement);
	}

	public static void cacheChartBoost() {
		Chartboost.CacheInterstitial();
	}
}
