/*
 * Handles one treatable spot on the patient: it decides whether a dragged tool may act on the spot
 * and advances the spot's task when the tool is applied. problemscript gives each spot its
 * CategoryTask, and spots of the same problem share one task object, so progress from any of them
 * adds up; nails and nose wax also share static counters in Constants. After each step that can
 * finish a task, checkIfStageCompleted scans every task of the selected patient, shows the smile
 * and loads the level-complete scene when all are done, and swaps the patient sprite when more
 * than half are done.
 */
using System;
using UnityEngine;

public class InfectedPart : Infection {
	
	private tk2dSprite mSprite;
	private const float TRANSITION_STEPS = 3;
	private float transitionCount = 0;
	private float earWaxCount = 0;
	private float nailsCount = 0;
	private bool transitionCompleted = false;
	private GameState mGameState;	
	private CategoryTask task;
	public GameObject HappyEyes;
	public GameObject SadEyes;
	public GameObject EyeCover;
	public GameObject Pimple1;
	public GameObject Pimple2;
	public GameObject Pimple3;
	public GameObject Pimple4;

	public GameObject PatientBoy;
	public GameObject PatientGirl;

	public GameObject SecondSmile;

	SyringeScript objSyringe = new SyringeScript();

	
	void Start () {
		Initialize();
	}
	
	void Update () {
		
	}
	
	public void Initialize() {
		mSprite = this.gameObject.GetComponent<tk2dSprite>();
		mGameState = Util.GetGameStateScript();
	}
	
	public override void MouseDrag (ToolDTO pToolInfo) {
		
	}
	
	public void upateCollider() {
		// Component.transform is this object's own transform, so this moves the whole object to y
		// 60 and keeps x and z.
		this.transform.collider.transform.position = new Vector3(this.transform.collider.transform.position.x, 60, this.transform.collider.transform.position.z);
	}

	public override bool isElligible (ToolDTO pToolInfo) {
		// A tool qualifies only if its target matches this spot's type or abstract type and the
		// task is still open. Injection spots skip the task check, so they accept matching tools
		// even with no task assigned.
		return ((task != null && !task.Status) || mType == Constants.Task.Injection) && (mType == pToolInfo.mTargetInfection || mAbstractType == pToolInfo.mTargetInfection);
	}
	
	public override void applyEffect (ToolDTO pToolInfo) {
		// Cuts, Pimple and RedEyes set the task to null when they finish, so further tools on this
		// spot do nothing and isElligible returns false.
		if(task != null && !task.Status) {
			switch(mType) {
				case Constants.Task.Bump:

				// The counter is static, so all six nail spots add to one total. Each nail hides
				// itself, and the sixth completes the task and resets the counter.
				Constants.NailsCount++;
				this.gameObject.SetActive(false);
				Debug.Log("Outside Condition of Nails problem and count is : " + nailsCount);
				if (Constants.NailsCount == 6)
				{
					Debug.Log("Inside Nails problem and count is : " + nailsCount);
					task.Status = true;
					checkIfStageCompleted();
					Constants.NailsCount = 0;
				}

				break;
				
				case Constants.Task.Cuts:

				// Cuts finishes through accuracy rather than Status. With probCounts 1, one call
				// adds 100 and passes 90; with probCounts 2, each scar adds 50 and the second scar
				// finishes the task.
				this.gameObject.GetComponent<tk2dSprite>().spriteId = this.gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName(pToolInfo.effectSprite.ToString());
				this.gameObject.transform.Rotate(new Vector3(this.gameObject.transform.rotation.x, this.gameObject.transform.rotation.y , this.gameObject.transform.rotation.z - 15));
				task.updateTaskCompletedAccuracy();

				
				task = null;
				checkIfStageCompleted();
				break;
				
				case Constants.Task.Pimple:
				this.gameObject.GetComponent<tk2dSprite>().spriteId = 27;
				// Places the spot 22 units right of SecondSmile and hides it, along with the
				// pimples, half a second later through HideMites.
				Vector3 vecSmile = SecondSmile.transform.localPosition;
				this.gameObject.transform.localPosition = new Vector3(vecSmile.x + 22, vecSmile.y , vecSmile.z);
				Invoke("HideMites",0.5f);
				task.Status = true;
				task.updateTaskCompletedAccuracy();
				task = null;
				checkIfStageCompleted();

				break;
				
				case Constants.Task.RedEyes:
				// For the first three applications, each lowers alpha by 0.2; the fourth makes the
				// spot fully clear and credits accuracy. Both eyes share a task with probCounts 2,
				// so the second eye to clear completes it at 100.
				if (transitionCount < TRANSITION_STEPS) {
					this.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,this.gameObject.GetComponent<tk2dSprite>().color.a - 0.2f);
					transitionCount ++;
				} else {
					this.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
					task.updateTaskCompletedAccuracy();
					task = null;
					checkIfStageCompleted();
				}
				break;
				
				case Constants.Task.RedNose:

				// This static counter is shared by both wax spots. Each spot hides itself, and the
				// second one completes the task and resets the count.
				Constants.totalWaxCount ++;
				Debug.Log("Tester :: Inside Red Nose and values is : " + Constants.totalWaxCount);
				print("naak : " + "character-" + (mGameState.SelectedPatient.ModelId + 1) + "-normal-nose");

				this.gameObject.SetActive(false);
				if(Constants.totalWaxCount == 2) {
					Debug.Log("Tester :: This is final time and values is : " + Constants.totalWaxCount);
					task.Status = true;
					Constants.totalWaxCount = 0;
					checkIfStageCompleted();
				}

				break;
				case Constants.Task.Injection:
				break;
			}
		}
	}
	
	void deactiveSelf() {
		this.gameObject.SetActive(false);
		checkIfStageCompleted();
	}

	void HideMites() {
		if(Pimple1 != null) {
			Pimple1.SetActive(false);
		}
		
		if(Pimple2 != null) {		
			Pimple2.SetActive(false);
		}

		if(Pimple3 != null) {
			Pimple3.SetActive(false);
		}

		if(Pimple4 != null) {				
			Pimple4.SetActive(false);	
		}
		
		this.gameObject.SetActive(false);
		
	}
	
	public void checkIfStageCompleted() {
		
		// Counts finished tasks across the whole patient, not only this spot's task, so any spot
		// can end the stage.
		int completedProbs = 0;
		for (int i = 0; i < mGameState.SelectedPatient.Task.Count; i++) {
			if (mGameState.SelectedPatient.Task[i].Status == true) {
				completedProbs++;
			}
		}

		if (completedProbs >= mGameState.SelectedPatient.Task.Count) {
			// Chooses the smile sprite by ModelId 0 to 3, hides the tagged smile, copies its
			// sprite id onto SecondSmile, and loads the complete scene after two seconds.
			GameObject objSmile=GameObject.FindGameObjectWithTag("smile");
			if(mGameState.SelectedPatient.ModelId == 0) {
				objSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().GetSpriteIdByName("smile-santa-girl");
                objSmile.SetActive(false);
				SecondSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().spriteId;
			}
			if (mGameState.SelectedPatient.ModelId == 1) {
				objSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().GetSpriteIdByName("Elf-girl-smile");
				objSmile.SetActive(false);
				SecondSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().spriteId;
			}
			if(mGameState.SelectedPatient.ModelId == 2) {
				objSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().GetSpriteIdByName("elf-boy-smile");
				objSmile.SetActive(false);
				SecondSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().spriteId;
			}
			if(mGameState.SelectedPatient.ModelId == 3) {
				objSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().GetSpriteIdByName("santa-smile");
				objSmile.SetActive(false);
				SecondSmile.GetComponent<tk2dSprite>().spriteId = objSmile.GetComponent<tk2dSprite>().spriteId;
			}
			SadEyes.SetActive(false);
			HappyEyes.SetActive(true);
			EyeCover.SetActive(false);
			
			Invoke("loadLevelCompeleteScene",2f);
			
		}

		// Half uses integer division: with 4 tasks this runs at 3 done, and with 5 tasks at 3 or 4
		// done. The all-done case is excluded.
		if(completedProbs > mGameState.SelectedPatient.Task.Count/2 && (completedProbs != mGameState.SelectedPatient.Task.Count)) {
			
			if(Constants.PatientSelected == 1) {
				GameObject PatientBoy = GameObject.FindGameObjectWithTag("PatientChildBoy").gameObject;
				if (PatientBoy != null) {
					PatientBoy.GetComponent<tk2dSprite>().spriteId = 1;
					PatientBoy.transform.localScale = new Vector3(0.73f, 0.72f, 1);
				}
			}
			
			if(Constants.PatientSelected == 2) {
			GameObject PatientGirl = GameObject.FindGameObjectWithTag("PatientChildGirl").gameObject;
				if(PatientGirl != null) {
					PatientGirl.GetComponent<tk2dSprite>().spriteId = 9;
					 PatientGirl.transform.localScale = new Vector3(0.7f, 0.72f, 1);
				}
			}
		}

	}
	
	public void loadLevelCompeleteScene() {
		Application.LoadLevel("SceneLevelComplete");
	}
	
	public void loadState() {
	}
	
	public void setTransitionCount(float pTransitionCount) {
		transitionCount = pTransitionCount;
	}
		
	public float getTransitionCount() {
		return transitionCount;
	}
		
	public CategoryTask Task {
			get {
				return task;
		}
		set {
			task = value;
		}
	}
}
