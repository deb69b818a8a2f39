using UnityEngine;

public class Util {

	private static System.Random random = new System.Random();

	public static GameState GetGameStateScript() {
		return GameObject.FindGameObjectWithTag("GameState").GetComponent<GameState>();
	}

	/// <summary>
	/// max is left out, so callers can index arrays with it.
	/// </summary>
	public static int GetRandomInt(int min, int max) {
		return random.Next(min, max);
	}
}
