/*
 * Runs when a level is lost: records the scene change and bumps Constants.AD_COUNT. Retry
 * regenerates level data before reloading the problem scene, and Menu returns to the menu.
 */
using UnityEngine;

public class LevelFailScript : MonoBehaviour {
	private GameState gameState;
	void Awake () {
		Constants.Last_Scene = Constants.Current_Scene;
		Constants.Current_Scene = Constants.Scenes.LevelFail;
		gameState = Util.GetGameStateScript();
		Constants.AD_COUNT++;
	}	
	
	// Update is called once per frame
	void Update () {
	 
	}
	
	public void OnRetryPressed() {
		gameState.generateLevelData();
		Application.LoadLevel("SceneProblemInfo");		
	}
	
	public void OnMenuPressed() {
		Application.LoadLevel("SceneMainMenu");
	}
}
