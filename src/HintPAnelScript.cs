/*
 * Shows and hides the hint images for a treatment task. ToolKitHandler calls showHint with the
 * target task of the touched tool, which turns on one hint object. When the touch ends,
 * ToolKitHandler calls resetSprites to turn the hints off again. doneButtonPressed leaves for the
 * level-complete scene.
 */
using UnityEngine;




public class HintPAnelScript:MonoBehaviour

{
	[SerializeField]
	private GameObject hintTeeth;
	[SerializeField]
	private GameObject hintGum;
	[SerializeField]
	private GameObject cuts;
	[SerializeField]
	private GameObject pimple;
	[SerializeField]
	private GameObject redNose;
	[SerializeField]
	private GameObject bump;
	[SerializeField]
	private GameObject redEyes;
	[SerializeField]
	private GameObject injection;

	//injection object for different pets
	[SerializeField]
	private GameObject injectionCat;
	[SerializeField]
	private GameObject injectionRabbit;
	[SerializeField]
	private GameObject injectionWhiteDog;
	[SerializeField]
	private GameObject injectionBrownDog;
    // Use this for initialization
    void Start() {
 
    }
 
    // Update is called once per frame
    void Update() {
 
    }



	 public void showHint(Constants.Task mTask)
    {
        GameObject mHintObj = null;
        
        
        

        // Each case only switches one object on; turning it off again is left to resetSprites.
        switch (mTask)
        {
            case Constants.Task.RedEyes:
                redEyes.SetActive(true);
               
                break;
            case Constants.Task.Cuts:
                 cuts.SetActive(true);
              
                break;
            case Constants.Task.Bump:
                bump.SetActive(true);
                
                break;
            case Constants.Task.Pimple:
                pimple.SetActive(true);
                
                break;
            case Constants.Task.RedNose:
                redNose.SetActive(true);
               
                break;
            // The injection hint depends on Constants.selectedPet: 0 is the rabbit, 1 the brown
            // dog, 2 the cat, and 3 or any other value the white dog object.
            case Constants.Task.Injection:
            if(Constants.selectedPet == 2)
            {
                injectionCat.SetActive(true);
            }
            else if(Constants.selectedPet == 0)
            {
                injectionRabbit.SetActive(true);
            }
            else if(Constants.selectedPet == 1)
            {
                injectionBrownDog.SetActive(true);
            }
             else if(Constants.selectedPet == 3)
            {
                injectionWhiteDog.SetActive(true);
            }
            else
            {
                injectionWhiteDog.SetActive(true);
            }
                
                break;
            // Tasks without a case, such as None, show no hint.
            default:
                break;
        }

        if (mHintObj != null)
        {
            mHintObj.transform.localScale = new Vector3(1.3f, 1.3f, 1.0f);
        }
    }
	    public void doneButtonPressed()
    {
        // Loads the scene by name, so that scene must be listed in the build settings.
        Application.LoadLevel("SceneLevelComplete");
    }
    
    /// <summary>
    /// Hides every task hint, plus the injection object that matches the selected pet for values 0
    /// to 3; the other pets' injection objects are left as they are.
    /// </summary>
    public void resetSprites()
    {

        cuts.SetActive(false);
        pimple.SetActive(false);
        redNose.SetActive(false);
        bump.SetActive(false);
        redEyes.SetActive(false);
        injection.SetActive(false);
        if(Constants.selectedPet == 2)
        {
            injectionCat.SetActive(false);
        }
        else if(Constants.selectedPet == 0)
        {
          injectionRabbit.SetActive(false);
        }
        else if(Constants.selectedPet == 1)
        {
              injectionBrownDog.SetActive(false);
        }
        else if(Constants.selectedPet == 3)
        {
                injectionWhiteDog.SetActive(false);
        }
    }

}
