/*
 * Pages through tutorial entries two at a time, each with a heading, description and tool sprite.
 * Awake caches the meshes and sprites, shows page 0 and sets the sound icons. The arrow handlers
 * move currentPage and show or hide Back and Next, and Skip leaves for the menu or the problem
 * screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialScript : MonoBehaviour {

	private const int TOTAL_PAGES = 3;
	private const int TOTAL_ITEMS = 6;
	
	private int currentPage;
	
	public GameObject txtOne, txtTwo, headingOne, headingTwo, toolOne, toolTwo, BackButton, NextButton, Sound, SoundOff;

	private tk2dTextMesh h1Mesh, h2Mesh, txt1Mesh, txt2Mesh;
	private tk2dSprite spriteToolOne, spriteToolTwo;
	
	List<TutorialInfoObject> tutorialInfoList;

	private GameState gameState;
	
	void Awake() {
	
		Constants.Last_Scene = Constants.Current_Scene;
		Constants.Current_Scene = Constants.Scenes.Tutorial;
		
		// Cache texts
		gameState = Util.GetGameStateScript ();
		h1Mesh = headingOne.GetComponent<tk2dTextMesh>();
		h2Mesh = headingTwo.GetComponent<tk2dTextMesh>();
		txt1Mesh = txtOne.GetComponent<tk2dTextMesh>();
		txt2Mesh = txtTwo.GetComponent<tk2dTextMesh>();
		spriteToolOne = toolOne.GetComponent<tk2dSprite>();
		spriteToolTwo = toolTwo.GetComponent<tk2dSprite>();
		
		tutorialInfoList = Constants.TutorialDataList();
		// Page 0 shows entries 0 and 1; currentPage starts at 0.
		setInfo(tutorialInfoList[0], tutorialInfoList[1]);
		
		if (Constants.isSoundActive == 0) {
			SoundOff.SetActive(true);
			Sound.SetActive(false);
		}
	}
	
	private void setInfo(TutorialInfoObject ob1, TutorialInfoObject ob2) {
		h1Mesh.text = ob1.Heading;
		h1Mesh.Commit();
		txt1Mesh.text = ob1.Description;
		txt1Mesh.Commit();
		spriteToolOne.spriteId = ob1.ToolId;

		// A null second entry blanks the right half and sets its sprite id to -1.
		if (ob2 == null) {
			h2Mesh.text = string.Empty;
			h1Mesh.Commit();
			txt2Mesh.text = string.Empty;
			txt1Mesh.Commit();
			spriteToolTwo.spriteId = -1;
		} else {
			h2Mesh.text = ob2.Heading;
			h2Mesh.Commit();
			txt2Mesh.text = ob2.Description;
			txt2Mesh.Commit();
			spriteToolTwo.spriteId = ob2.ToolId;
		}
	}
	
	public void OnSkipPressed() {
		// Returns to the main menu only if the tutorial was opened from it; otherwise it goes on
		// to the problem screen.
		if (Constants.Last_Scene == Constants.Scenes.MainMenu) {
			Application.LoadLevel("SceneMainMenu");
			Debug.Log("Load Level");
		} else {
			Application.LoadLevel("SceneProblemInfo");
		}
	}
	
	public void OnLeftPressed() {
		if (currentPage != 0) {
			currentPage--;
			// Page k shows entries 2k and 2k+1, so page 1 shows entries 2 and 3.
			setInfo(tutorialInfoList[currentPage * 2], tutorialInfoList[currentPage * 2 + 1]);
			BackButton.SetActive(true);
			NextButton.SetActive(true);

		} else {
			// Back is hidden only when pressed on page 0, not when a press brings the page to 0.
			BackButton.SetActive(false);
		}
		
		Debug.Log("Left Pressed");
	}
	
	public void OnRightPressed() {
		// Pages run 0 to 2 and read up to entry 5, so the list needs at least six entries; a press
		// on page 2 only hides Next.
		if (currentPage != 2) {
			currentPage++;
			setInfo(tutorialInfoList[currentPage * 2], tutorialInfoList[currentPage * 2 + 1]);
			if (currentPage == 1) {
				BackButton.SetActive(true);
			}

		} else {
			NextButton.SetActive(false);
		}
		
		Debug.Log("Right Pressed");
	}
	
	/// <summary>
	/// Shows exactly one of the two sound icons to match the flag.
	/// </summary>
	public void OnSoundPressed() {
		if (Constants.isSoundActive == 1) {
			Constants.isSoundActive = 0;
			SoundOff.SetActive(true);
			Sound.SetActive(false);
		}else {
			Constants.isSoundActive = 1;
			Sound.SetActive(true);
			SoundOff.SetActive(false);
		}
		
		Constants.handleSound(Sound);
	}
}
