/*
 * Prepares the treatment spots from the selected patient's task list: each task activates its
 * matching child objects and gives them the shared CategoryTask. At high levels it also turns on
 * extra spots tagged RTask and raises their task's problem count so that more spots must be
 * treated. It then hides the unused extras and swaps the positions of the chosen ones.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class problemscript : MonoBehaviour {
    private const int MAX_TASKS = 5;
    private GameState gameState;
	[SerializeField]
	private GameObject RedEyes;
	[SerializeField]
	private GameObject smile;
	
	void Awake () {

	}	
	
	void Start () {
		gameState = Util.GetGameStateScript();
		showTasks();
	}
	
	void showTasks() {
		GameObject obj = null;
		foreach (CategoryTask task in gameState.SelectedPatient.Task) {
			switch(task.Task) {
				case Constants.Task.RedEyes:
				// Both eyes share one task, and addProblemCount makes probCounts 2, so each
				// cleared eye adds 50 accuracy.
				obj = RedEyes.transform.FindChild("rightEye").gameObject;
				obj.SetActive(true);
				obj.GetComponent<InfectedPart>().mType = Constants.Task.RedEyes;
				obj.GetComponent<InfectedPart>().Task = task;
				obj = RedEyes.transform.FindChild("leftEye").gameObject;
				obj.SetActive(true);
				obj.GetComponent<InfectedPart>().mType = Constants.Task.RedEyes;
				obj.GetComponent<InfectedPart>().Task = task;
                task.addProblemCount();
				break;
				
				case Constants.Task.RedNose:
				obj = this.gameObject.transform.FindChild("noseWax").gameObject;
				print("nose : " + (gameState.SelectedPatient.ModelId + 1) + "-red-nose");
				// The sprite name uses ModelId + 1; for example, ModelId 0 gives
				// character-1-red-nose. These wax objects are not activated here.
				obj.GetComponent<tk2dSprite>().spriteId = obj.GetComponent<tk2dSprite>().GetSpriteIdByName("character-" + (gameState.SelectedPatient.ModelId + 1) + "-red-nose");
				obj.GetComponent<InfectedPart>().mType = Constants.Task.RedNose;
				obj.GetComponent<InfectedPart>().Task = task;
				obj = this.gameObject.transform.FindChild("noseWax2").gameObject;
				obj.GetComponent<tk2dSprite>().spriteId = obj.GetComponent<tk2dSprite>().GetSpriteIdByName("character-" + (gameState.SelectedPatient.ModelId + 1) + "-red-nose");
				obj.GetComponent<InfectedPart>().mType = Constants.Task.RedNose;
				obj.GetComponent<InfectedPart>().Task = task;
				break;
				
				case Constants.Task.Pimple:
				obj = this.gameObject.transform.FindChild("pimple").gameObject;
				if (obj != null) {
					obj.SetActive(true);
					obj.GetComponent<InfectedPart>().Task = task;
				}
				break;
				case Constants.Task.Cuts:
					obj = this.gameObject.transform.FindChild("scar").gameObject;
				if (obj != null) {
					obj.SetActive(true);
					obj.GetComponent<InfectedPart>().Task = task;
				}
				break;

				case Constants.Task.Bump:
					obj = this.gameObject.transform.FindChild("Nail").gameObject;
					GameObject objA = this.gameObject.transform.FindChild("Nail2").gameObject;
					GameObject objB = this.gameObject.transform.FindChild("Nail3").gameObject;
					GameObject objC = this.gameObject.transform.FindChild("Nail4").gameObject;
					GameObject objD = this.gameObject.transform.FindChild("Nail5").gameObject;
					GameObject objE = this.gameObject.transform.FindChild("Nail6").gameObject;

				// All six nails must be found before any is enabled, which matches the six-nail
				// count that InfectedPart waits for.
				if ((obj != null) && objA && objB && objC && objD && objE) {
					obj.SetActive(true);
					obj.GetComponent<InfectedPart>().Task = task;

						objA.SetActive(true);
						objA.GetComponent<InfectedPart>().Task = task;

						objB.SetActive(true);
						objB.GetComponent<InfectedPart>().Task = task;

						objC.SetActive(true);
						objC.GetComponent<InfectedPart>().Task = task;

						objD.SetActive(true);
						objD.GetComponent<InfectedPart>().Task = task;

						objE.SetActive(true);
						objE.GetComponent<InfectedPart>().Task = task;
				}

				break;
			}
					
            // Called once per task inside the loop. After the first call the remaining RTask
            // objects are inactive and Unity's tag search finds none, so later calls only
            // reshuffle.
            showRepeatTasks();
            
		}
	}
	
	void showRepeatTasks() {
		GameObject[] RTask = GameObject.FindGameObjectsWithTag("RTask");
        List<CategoryTask> tasks = gameState.SelectedPatient.Task;
		
		int iterations = 0;
		// Only patients with at least 5 tasks get extra spots. Level 10 gives (10 - 6) / 2 = 2,
		// level 7 gives 0, and the count is capped by the number of RTask objects found.
		if (tasks.Count >= MAX_TASKS) {
			iterations = (gameState.SelectedPatient.Level - 6) / 2;
			if (iterations > RTask.Length) {
				iterations = RTask.Length;
			}
		}
		for (int i = 0; i < iterations; i++) {
			// Searching again after each pick is retagged RTaskActive keeps the same object from
			// being chosen twice.
			GameObject obj = getRandomFromList(GameObject.FindGameObjectsWithTag("RTask"));
			obj.SetActive(true);
			// Uses the first patient task of the same kind. For tasks finished through accuracy,
			// raising probCounts from 1 to 2 means each spot adds 50 and both must be treated.
			obj.GetComponent<InfectedPart>().Task = getTaskObject(obj.GetComponent<InfectedPart>().mType);
            obj.GetComponent<InfectedPart>().Task.addProblemCount();
		}
		// Whatever still carries the RTask tag was not picked, so it is hidden.
		RTask = GameObject.FindGameObjectsWithTag("RTask");
		for (int i = 0; i < RTask.Length; i++) {
			RTask[i].SetActive(false);
		}
		shufflePosition();
	}
	
	GameObject getRandomFromList(GameObject[] mObjArray) {
		GameObject obj = mObjArray[Util.GetRandomInt(0, mObjArray.Length)];
		obj.tag = "RTaskActive";
		return obj;
	}
	
	GameObject getRandomFromList(List<GameObject> mObjArray) {
		GameObject obj = mObjArray[Util.GetRandomInt(0, mObjArray.Count)];
		// Removing the pick guarantees that the two objects in a swap differ.
		mObjArray.Remove(obj);
		return obj;
	}
	
	void shufflePosition() {
		GameObject[] objArr = GameObject.FindGameObjectsWithTag("RTaskActive");
	
		List<GameObject> objList = new List<GameObject>();
	
		for (int i = 0; i < objArr.Length; i++) {
			objList.Add(objArr[i]);
		}
	
		// Swaps in pairs: 4 active objects give two swaps, while 3 give one swap and leave one
		// object in place.
		for (int i = objList.Count; i > 1; i -=2) {
			shuffle(getRandomFromList(objList), getRandomFromList(objList));
		}
	
	}
	
	void shuffle(GameObject Obj1, GameObject Obj2) {
		Vector3 v1 = Obj1.transform.localPosition;
		Obj1.transform.localPosition = Obj2.transform.localPosition;
		Obj2.transform.localPosition = v1;
	}
	
	CategoryTask getTaskObject (Constants.Task mTask) {
		return gameState.SelectedPatient.Task.Find(delegate(CategoryTask ct) {
			return ct.Task == mTask;
		});
	}
	
	// Update is called once per frame
	void Update () {
	 
	}
}
