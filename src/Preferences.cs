/*
 * Keeps the coin total, each patient's level under "Level_" plus its id, and a once-set flag, all
 * in PlayerPrefs.
 */
using UnityEngine;

public class Preferences {

	private const string COINS = "Coins";
	private const string LEVEL = "Level_";
	private const string BOOK_SHOWN = "HasBookShownOnce";

	public int GetCoinsInPref() {
		return PlayerPrefs.GetInt(COINS, 0);
	}

	public void upadtedCoinsInPref(int pCoins) {
		// This adds to the stored total: with 50 saved, passing 20 stores 70.
		PlayerPrefs.SetInt(COINS, GetCoinsInPref() + pCoins);
	}

	/// <summary>
	/// A patient starts at level 1.
	/// </summary>
	public int GetLevelInPref(int pPatientId) {
		return PlayerPrefs.GetInt(LEVEL + pPatientId, 1);
	}

	public void SaveLevelInPref(int pPatientId, int pLevel) {
		PlayerPrefs.SetInt(LEVEL + pPatientId, pLevel);
	}

	public int GetHasBookShownOnce() {
		return PlayerPrefs.GetInt(BOOK_SHOWN, 0);
	}

	public void SetHasBookShownOnce() {
		PlayerPrefs.SetInt(BOOK_SHOWN, 1);
	}
}
