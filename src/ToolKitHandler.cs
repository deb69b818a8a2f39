/*
 * Turns touches into tool use. A touch start picks the object under the finger, shows the hint for
 * the tool's target and lifts an enabled tool to the front. A long press activates the tool, and
 * moving drags it with the finger while applying it to any eligible InfectedPart beneath. On
 * release, the selected part receives the tool's effect (or the syringe animation starts for an
 * injection), and the tool returns to its initial position. Every handler returns at once while
 * touch is disabled in the game state.
 */
using UnityEngine;

public class ToolKitHandler : TouchHandler
{

    private GameObject touchedGameObj;
    private tk2dSprite toolKitSprite;
    private ToolModel toolModel;
    private InfectedPart mSelectedBodypart;
    private Vector3 toolPosDiff;
    float frontZ = -30.0f;
    [SerializeField]
    private GameObject hintPanel;
    private System.DateTime timeForSound;
    //Get the current touched tool
    //  Assign the starting position of the tool to that tool
    protected override void OnTouchStart(Vector2 tapPosition, ScreenTouchType touchType)
    {
        if (!GetGameState.TouchEnabled)
        {
            return;
        }
        print("-----touch start----" + tapPosition);
        touchedGameObj = GetTouchedGameObj(tapPosition);
        if (touchedGameObj != null)
        {
            // Stored before the ToolModel check, so any touched object, tool or not, updates this
            // shared position.
            Constants.initialPosInj = touchedGameObj.transform.localPosition;
            toolModel = touchedGameObj.GetComponent<ToolModel>(); 
            if(toolModel != null) 
            {
                hintPanel.SetActive(true);
                hintPanel.animation.Play();
                hintPanel.GetComponent<HintPAnelScript>().showHint(toolModel.mToolInfo.mTargetInfection);
            }
            
        }
        // A disabled tool or a non-tool object clears the touch fields, so the later handlers
        // ignore this touch.
        if (touchedGameObj != null && touchedGameObj.GetComponent<ToolModel>() != null && touchedGameObj.GetComponent<ToolModel>().isEnabled)
        {
            toolKitSprite = touchedGameObj.GetComponent<tk2dSprite>();
            toolModel = touchedGameObj.GetComponent<ToolModel>();
            if (toolKitSprite != null)
            {
                Vector3 currentPos = touchedGameObj.transform.localPosition;

                // Moves the held tool to z = frontZ (-30), the same depth OnTouchMoved keeps while
                // dragging.
                touchedGameObj.transform.localPosition = new Vector3(currentPos.x, currentPos.y, frontZ);
                toolModel.SetSelectedPosition();
            }
        }
        else
        {
            touchedGameObj = null;
            toolModel = null;
        }
    }

    //OnTouchLong Just enable the toolmodel if there is any
    protected override void OnTouchLong()
    {
        if (!GetGameState.TouchEnabled)
        {
            return;
        }
        if (toolModel != null)
        {
            toolModel.onActive();
        }
    }

    //Make the tool drag as per the users touch position
    //Notify the colliders if the tool collision is detected +
    protected override void OnTouchMoved(Vector2 tapPosition, Vector2 deltaMove, float duration, ScreenTouchType touchType)
    {
        if (!GetGameState.TouchEnabled)
        {
            return;
        }
        // Only long touches drag; a short touch leaves the tool where it was lifted.
        if (touchedGameObj != null && touchType == ScreenTouchType.TouchLong)
        {
            toolPosDiff = toolModel.SelectedPosDiff;
            touchedGameObj.transform.position = new Vector3(tapPosition.x + toolPosDiff.x, tapPosition.y + toolPosDiff.y, frontZ);
            if(toolModel!= null)
            {
                GameObject mObj = GetTouchedGameObj(tapPosition);
                if (mObj != null)
                {
                    if (mObj.GetComponent<InfectedPart>() != null)
                    {
                        mSelectedBodypart = mObj.GetComponent<InfectedPart>();
                        // While the tool is over an eligible part, it is applied on every move
                        // event and the part is kept for the release; an ineligible part or empty
                        // space clears it.
                        if(mSelectedBodypart.isElligible(toolModel.mToolInfo))
                        {
                            toolModel.applyTool(mSelectedBodypart);
                        }
                        else
                        {
                            mSelectedBodypart = null;
                        }
                       
                    }
                }
                else
                {
                    mSelectedBodypart = null;
                }
            }
        }
    }

    //Reset the tool at its original position
    protected override void OnTouchEnd(Vector2 tapPosition, float duration, ScreenTouchType touchType)
    {
        if (!GetGameState.TouchEnabled)
        {
            return;
        }
        if (toolModel != null && toolModel.mToolInfo.mTool != Constants.ToolType.NONE)
        {
            toolModel.gameObject.transform.localPosition = toolModel.InitialPos;
        }
        if(toolModel != null && Constants.isInjection == 0)
        {
             toolModel.gameObject.transform.localPosition = toolModel.InitialPos;
        }
        // Uses touchedGameObj, which still holds the tool here because ResetAllVariables runs only
        // after these checks.
        if(toolModel != null && toolModel.mToolInfo.mTool == Constants.ToolType.PIMPLE_REMOVER)
        {
            touchedGameObj.GetComponent<tk2dSprite>().spriteId =0;
        }
        if(toolModel !=null && toolModel.mToolInfo.mTool == Constants.ToolType.ICE)
        {
             touchedGameObj.GetComponent<tk2dSprite>().spriteId =3;
        }
        ResetAllVariables();
    }

    //Reset all the variables
    protected override void ResetAllVarOnTouchEnd()
    {
        if (!GetGameState.TouchEnabled)
        {
            return;
        }
        if (toolModel != null)
        {
            toolModel.onDeActive();
        }
        // Needs toolModel and mSelectedBodypart still set, so ResetAllVariables must not clear
        // them before this runs; a part is only stored while a tool is held, so toolModel is
        // non-null here.
        if(mSelectedBodypart != null)
        {
            // A NONE-type tool released on an Injection part is the syringe: its animation is
            // started and stepped once right away, and the part still gets applyEffect.
            if(toolModel.mToolInfo.mTool == Constants.ToolType.NONE &&
                   mSelectedBodypart.mType == Constants.Task.Injection)
            {
                SyringeScript mSyringe = toolModel.gameObject.GetComponent<SyringeScript>();
                if( mSyringe != null)
                {
                    mSyringe.startAnimation();
                    mSyringe.animatePusher(Time.deltaTime);
                }
               
            }
            mSelectedBodypart.applyEffect(toolModel.mToolInfo);
        }
        
        base.ResetAllVarOnTouchEnd();
    }

    private void ResetAllVariables()
    {
        touchedGameObj = null;
        toolKitSprite = null;
        toolModel = null;
        mSelectedBodypart = null;
        // Hides the hint panel and every hint object opened in OnTouchStart.
        hintPanel.SetActive(false);
        hintPanel.GetComponent<HintPAnelScript>().resetSprites();
    }

    private void resetInjectionPos()
    {
        if(toolModel != null)
        {
            toolModel.gameObject.transform.localPosition = toolModel.InitialPos;
        }
    }
    public void OnSyringeAnimationEnd()
    {
       
    }
}
