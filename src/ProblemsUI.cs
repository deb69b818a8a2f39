/*
 * Sets up the problems display for the selected patient: Start reads the game state and works out
 * how many problems to show, and attachProblemUI chooses a case by task type.
 */
using UnityEngine;





public class ProblemsUI:MonoBehaviour

{
	public TeethHandler teethHandler;
	GameState mGameState;
    // Use this for initialization
    void Start() {
		mGameState = Util.GetGameStateScript();
		// Three more problems for every three levels, capped at 14: level 7 gives 7/3+3 = 5, and
		// level 40 gives 16, which is clamped to 14.
		int maxProblemsCount = mGameState.SelectedPatient.Level / 3 + 3;
		if(maxProblemsCount > 14)
		{
			maxProblemsCount = 14;
		}

		for(int i = 0; i < maxProblemsCount; i ++)
		{
		}
    }
 private void attachProblemUI(GameObject mTooth, CategoryTask mTask)
    {
        switch (mTask.Task)
        {
            case Constants.Task.RedEyes:
               
                break;
            case Constants.Task.Cuts:
                
                break;
            case Constants.Task.Bump:
              
                break;
            case Constants.Task.Pimple:
             
                break;
            case Constants.Task.RedNose:
                
                break;
            default:
                break;
        }
    }
    // Update is called once per frame
    void Update() {
 
    }
}
