/*
 * Shows launch content at start, then loads the main menu scene on top.
 */
using UnityEngine;

public class PlayHavenCustomHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Constants.ShowPHContent ("game_launch");
		Application.LoadLevelAdditive ("SceneMainMenu");
	}
	
}
