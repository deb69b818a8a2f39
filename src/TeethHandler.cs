using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Applies drag strokes from a tool to the active part and fades its overlay child as strokes build
/// up.
/// </summary>
public class TeethHandler : MonoBehaviour
{
    #region Variables
    #region Serialized Variables

    [SerializeField]
    protected BoxCollider[] teethColliderArr;
    [SerializeField]
    private GameObject coloGunPanel;
    [SerializeField]
    private GameObject coloPanel;
    [SerializeField]
    private GameObject hintArrow1;
    [SerializeField]
    private GameObject hintArrow2;
    #endregion


    #region Private Variables

    private TeethGUIModel actionTeethGUIModel;
    private List<TeethGUIModel> teethModelList;
    private TeethGUIModel teethGUIModel;
    private ToolModel selectedTool;
    private int totalTasks;
    private int currTaskCount;
    public ThermometerScript painMeter;
    #endregion

    #endregion

    void Awake()
    {
    }
    #region Public API

    //Event called when the action is being happining on any problomatic tooth
    public void ApplyEffectOnDrag(ToolModel tool)
    {
        // Strokes stop counting once StrokeCount is reached, so currentStrokeCount never goes past
        // it here.
        if (actionTeethGUIModel != null && actionTeethGUIModel.currentStrokeCount < actionTeethGUIModel.StrokeCount)
        {
            PlayToolSound();            
            actionTeethGUIModel.currentStrokeCount++;
            // Red eyes are not faded by strokes; every other task fades its overlay.
            if (actionTeethGUIModel.CatTask.Task != Constants.Task.RedEyes)
            {
                MakeActionSpriteBlur();
            }
        }
    }
    void PlayToolSound()
    {
        if (selectedTool != null)
        {
            AudioSource audioSrc = selectedTool.gameObject.audio;
            if (audioSrc != null && !audioSrc.isPlaying)
            {
                audioSrc.Play();
            }
        }
    }

    void StopToolSound()
    {
        if (selectedTool != null)
        {
            AudioSource audioSrc = selectedTool.gameObject.audio;
            if (audioSrc != null && audioSrc.isPlaying)
            {
                audioSrc.Stop();
            }
        }
    }
    #endregion

    #region Handling color of the sprite
    private void MakeActionSpriteWhite(float currBlueColor)
    {
        // Moves each RGB channel from currBlueColor toward 1 in proportion to the strokes done.
        // With 0.5 and 50 of 100 strokes, that gives 0.5 + 0.25 = 0.75. A channel already at 1
        // stays at 1.
        float increment, factor, x, y,z;
        //Get the game object of the action sprite
        tk2dSprite actionSprite = actionTeethGUIModel.gameObject.GetComponent<tk2dSprite>();

        //Get the current RGB values of the action sprite
        x = actionSprite.color.r;
        y = actionSprite.color.g;
        z = actionSprite.color.b;
        
        //Get the max brightness possible
        increment = (1 - currBlueColor );

        //Get the valie of a single touch action on this perticular teeth
        factor = increment / actionTeethGUIModel.StrokeCount;

        //Total amount of brightness to be increase
        increment = factor * actionTeethGUIModel.currentStrokeCount;

        //Increasing the Red value
        x = ((x == 1f) ? x : currBlueColor + increment );

        //Increasing the Green value
        y = ((y == 1f) ? y : currBlueColor + increment );

        //Increasing the blue value
        z = ((z == 1) ? z : currBlueColor + increment);
       
        //setting the new color to the sprite
        actionSprite.color = new Color(x,y,z);
    }

    private float GetColorIcrementedValue(float first, float second)
    {
        // Clamps the sum to at most 1. For example, 0.7 + 0.5 gives 1.
        float val = first + second;
        return ((val < 1) ? val : 1f);
    }

    private void MakeActionSpriteBlur()
    {
        if (actionTeethGUIModel.transform.GetChildCount() != 0)
        {
            Transform childTransform = actionTeethGUIModel.transform.GetChild(0);
            if (childTransform != null)
            {
                tk2dSprite sprite = childTransform.GetComponent<tk2dSprite>();
                // Alpha falls linearly from 1 to 0 as strokes go from 0 to StrokeCount. For
                // example, 25 of 100 gives 0.75.
                actionTeethGUIModel.currAlpha = ((actionTeethGUIModel.StrokeCount - actionTeethGUIModel.currentStrokeCount) / actionTeethGUIModel.StrokeCount) * 1f;
                sprite.color = new Color(1f, 1f, 1f, actionTeethGUIModel.currAlpha);
            }
        }
    }
    #endregion
}
