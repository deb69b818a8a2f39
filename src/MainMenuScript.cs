/*
 * Runs the main menu: on wake it slides the play button in, swaps any earlier GameState for a
 * fresh one from Resources, shows the stored coins and sets the sound icon. Buttons load scenes,
 * toggle sound or clear saved preferences.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	
	private GameState gameState;

	[SerializeField] // Used to print score
	private GameObject lblScore;
	/*
	 * Controller Button References
	 */
	public GameObject PlayButton, sound;

	/// <summary>
	/// Static, so it stays false across later loads of this scene and only the first menu start in
	/// a run shows the launch content.
	/// </summary>
	private static bool firstTime = true;
	
	void Awake(){
		iTween.MoveFrom(PlayButton, new Vector3(PlayButton.transform.localPosition.x - 500, PlayButton.transform.localPosition.y+500, PlayButton.transform.localPosition.z), 1f);

		Constants.loadBanner();
		
		Constants.Last_Scene = Constants.Current_Scene;
		Constants.Current_Scene = Constants.Scenes.MainMenu;

		// Clears any GameState left from an earlier visit before a new one is created from the
		// prefab.
		DestroyPrevGameState();
		GameObject.Instantiate(Resources.Load("GameState"));
		gameState = Util.GetGameStateScript();
		print(gameState);

		// Set Score
		tk2dTextMesh scoreMesh = lblScore.GetComponent<tk2dTextMesh>();
		// Appends to the label's existing text, so the label keeps its prefix followed by four
		// spaces and the coin count.
		scoreMesh.text += "    " + gameState.Preferences.GetCoinsInPref().ToString();
		lblScore.GetComponent<tk2dTextMesh>().Commit();

		if (Constants.isSoundActive == 1) {
		}
		else {
			sound.GetComponent<tk2dSprite>().spriteId = 0;
		}
	}

	// Use this for initialization
	void Start () { 

		if(firstTime)
		{
			firstTime = false;
			Constants.ShowPHContent("game_launch");
		}
		else {
			Constants.ShowPHContent("main_menu");
		}
		
		Constants.ShowAdmobBanner();
	}

	private void DestroyPrevGameState() {

		GameObject g = GameObject.FindGameObjectWithTag("GameState");
		if (g != null) {
			Destroy (g);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/* Play Button Controller 
	 */
	public void OnPlayPressed() {
		generateLevelData();
		// The tutorial opens on the first play only; the flag is set before loading, so later
		// plays go straight to the problem screen.
		if(gameState.Preferences.GetHasBookShownOnce() == 0) {
			gameState.Preferences.SetHasBookShownOnce();
			Application.LoadLevel("SceneTutorial");
		} else {
			Application.LoadLevel("SceneProblemInfo");
		}
	}

	public void OnMoreGamesPressed() {
		Constants.ShowPHContent ("more_games");
	}
	
	public void OnHelpPressed () {
		Application.LoadLevel("SceneTutorial");
	}

	public void onFacebookLikePressed () {
		Application.OpenURL("https://www.facebook.com");
	}

	/// <summary>
	/// Flips the flag and its icon together: sprite 0 while off, sprite 2 while on.
	/// </summary>
	public void OnSoundPressed() {
		if (Constants.isSoundActive == 1) {
			Constants.isSoundActive = 0;
			sound.GetComponent<tk2dSprite>().spriteId = 0;
		} else {
			Constants.isSoundActive = 1;
			sound.GetComponent<tk2dSprite>().spriteId = 2;
		}
		
		Constants.handleSound(sound);
	}
		
	public void OnClearPref() {
		PlayerPrefs.DeleteAll ();
	}

	public void generateLevelData() {
		gameState = Util.GetGameStateScript();
		gameState.generateLevelData();
	}
}
