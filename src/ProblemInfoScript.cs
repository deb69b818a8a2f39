/*
 * Fills the problem screen for the selected patient: the character sprite comes from its model,
 * each task gets a display label in the heading's text meshes, and lines for tasks with a set
 * status turn red. It also slides the character in and hides the banner.
 */
using UnityEngine;

public class ProblemInfoScript : MonoBehaviour {

	public GameObject ProblemTextHeading, Lines, Character;
	private int count;
	
	private GameState gameState;

	void Awake() {
		Constants.Last_Scene = Constants.Current_Scene;
		Constants.Current_Scene = Constants.Scenes.Problem;

		gameState = Util.GetGameStateScript ();

		fillProblems ();
		
		iTween.MoveFrom(Character, new Vector3(Character.transform.localPosition.x-500, Character.transform.localPosition.y, Character.transform.localPosition.z), 1);
		
		Constants.hideAdmob();
	}

	private void fillProblems() {
		
		// Set animation
		tk2dSprite characterTk2dSprite = Character.GetComponent<tk2dSprite> ();
		print ("**** ID ****** : " + Constants.Character_Array [gameState.SelectedPatient.ModelId]);
		characterTk2dSprite.spriteId = Constants.Character_Array [gameState.SelectedPatient.ModelId];

		// Set problems
		tk2dTextMesh[] texts = ProblemTextHeading.GetComponentsInChildren<tk2dTextMesh> ();
		tk2dSprite[] lines = Lines.GetComponentsInChildren<tk2dSprite> ();

		print ("Size : " + gameState.SelectedPatient.Task.Count);
		// Task i uses the i-th text mesh and line sprite, so there must be at least as many of
		// each as tasks.
		for (int i = 0; i < gameState.SelectedPatient.Task.Count; i ++) {
			
			texts[i].text = gameState.SelectedPatient.Task[i].Task.ToString().Equals(Constants.Task.RedNose.ToString()) ? "Red Nose" : gameState.SelectedPatient.Task[i].Task.ToString();
			texts[i].Commit();
			if (texts[i].text.Equals (Constants.Task.RedEyes.ToString())) {
				texts[i].text = "Eye Infection";
				texts[i].Commit();
			}
			// A RedNose task was set to "Red Nose" above and is shown here as "Ear Wax"; RedEyes,
			// Pimple and Bump get their own labels.
			if (texts[i].text == "Red Nose") {
				texts[i].text = "Ear Wax";
				texts[i].Commit();
			}
			if (texts[i].text.Equals (Constants.Task.Pimple.ToString())) {
				texts[i].text = "Mites";
				texts[i].Commit();
			}
			if (texts[i].text.Equals (Constants.Task.Bump.ToString())) {
				texts[i].text = "Nail Cutting";
				texts[i].Commit();
			}
			
			if (gameState.SelectedPatient.Task[i].Status) {
				lines[i].color = new Color(1, 0, 0, 1);
			}
		}
	}
	 
	public void OnMenuPressed() {
		Application.LoadLevel("SceneMainMenu");
	}

	public void OnOkPressed() {
		// Caches ChartBoost content before gameplay loads.
		Constants.cacheChartBoost();
		Application.LoadLevel("SceneGamePlay");
	}
}
