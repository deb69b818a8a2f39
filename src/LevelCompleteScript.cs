/*
 * Runs when a level is won. It records the scene change, computes and shows the score, adds the
 * score as coins, saves the next level for the patient and keeps only the chosen character
 * visible. Restart and Next reload the problem scene and call generateLevelData.
 */
using System;
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour {	
	private GameState gameState;
	[SerializeField]
	private GameObject scoreText;
	[SerializeField]
	private GameObject scoreTextBG;
	[SerializeField]
	private GameObject rateUs;

	[SerializeField]
	private GameObject CharBoy;
	[SerializeField]
	private GameObject CharGirl;

    private class tasksAccuracy
    {
        public int accumulativeAccuracy;
        public int tasksIterations;

        public tasksAccuracy(int pAccumulativeAccuracy, int pTasksIterations)
        {
            accumulativeAccuracy = pAccumulativeAccuracy;
            tasksIterations = pTasksIterations;
        }
    }


    void Awake() {

		// Last_Scene must be copied before Current_Scene is overwritten.
		Constants.Last_Scene = Constants.Current_Scene;
		Constants.hideAdmob();
		Constants.Current_Scene = Constants.Scenes.LevelComplete;
		gameState = Util.GetGameStateScript();
		int score = calculateScore();

		tk2dTextMesh scoreBGMesh = scoreTextBG.GetComponent<tk2dTextMesh>();

		String str = score.ToString();
		scoreText.GetComponent<tk2dTextMesh>().text = str;
		scoreBGMesh.text = str; 

		iTween.ShakeScale(scoreText, new Vector3(1, -5, 0), 0.15f);
		iTween.ShakeScale(scoreTextBG, new Vector3(1, -5, 0), 0.15f);
		
		gameState.Preferences.upadtedCoinsInPref(score);

		// Commit applies the text assigned above to both meshes.
		scoreText.GetComponent<tk2dTextMesh>().Commit();
		scoreTextBG.GetComponent<tk2dTextMesh>().Commit();

		Constants.AD_COUNT++;

        Constants.ShowPHContent("level_complete");

        // Stores Level + 1 under the patient's Id; for example, finishing level 4 saves 5.
        gameState.Preferences.SaveLevelInPref(gameState.SelectedPatient.Id , gameState.SelectedPatient.Level + 1);

		// A value of 1 means the boy was kept in the play scene, so the girl is hidden; any other
		// value keeps the girl.
		if (Constants.PatientSelected == 1)
		{
			CharGirl.SetActive(false);
		}
		else
		{
			CharBoy.SetActive(false);
		}

		// Reset to 0 so the values from this level do not carry into the next one.
		Constants.PatientSelected = 0;
		Constants.isInjection = 0;
		
        Constants.ShowAdmonInterstitial();

	}

	void setRateUsButton() {
		rateUs.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void showRateUs() {
		Instantiate(Resources.Load("RateUs"));
	}
	
	public void OnRestartPressed() {
		Application.LoadLevel("SceneProblemInfo");
		gameState.generateLevelData();
	}
	
	public void OnMenuPressed() {
		Application.LoadLevel("SceneMainMenu");
	}
	
	public void OnNextPressed() {
		Application.LoadLevel("SceneProblemInfo");
		gameState.generateLevelData();
	}

	public void OnRateUsPressed() {
		Debug.Log("+++++++++++++++++++sOkay");
		Application.OpenURL("market://details?id=com.example.doctorgame");
	}
	
	private int calculateScore() {
        // Task count × level × 20; for example, 3 tasks at level 4 give 240.
        return gameState.SelectedPatient.Task.Count * gameState.SelectedPatient.Level * 20;
	}
	
	public void OnYesPressed() {
		Application.OpenURL("www.facebook.com");
	}
	
	public void OnNoPressed() {
		rateUs.SetActive(false);
	}

	public void OnLaterPressed() {
		rateUs.SetActive(false);
	}
}
