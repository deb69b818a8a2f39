/*
 * Holds per-tooth treatment state: the task, how many strokes it needs and has had, the current
 * overlay alpha, the start position and the sprite color. TeethHandler reads and updates these
 * while a tool is dragged, and resetState puts the tooth back where Start found it.
 */
using UnityEngine;

public class TeethGUIModel : MonoBehaviour
{
    private CategoryTask _task;
    [SerializeField]
    private float strokeCount = 100;
    
    
    private float _currentStrokeCount;
    private float _currAlpha;
    private Color spriteColor;

    private Vector3 startPosition;
    private GameObject teethGameObj;

    //Initial position assignment
    void Start()
    {
        teethGameObj = gameObject;
        startPosition = gameObject.transform.localPosition;
        tk2dSprite spriteComp = gameObject.GetComponent<tk2dSprite>();
        if (spriteComp != null)
        {
           spriteColor = spriteComp.color;
        }
    }

    //Represents the total tooth color
    public Color SpriteColor
    {
        get { return spriteColor; }
        set { spriteColor = value; }
    }
     
   
    //Represents number of touches done
    public float currentStrokeCount
    {
        get { return _currentStrokeCount; }
        set { _currentStrokeCount = value; }
    }

    //Represents the tooth current alpha value
    public float currAlpha
    {
        // TeethHandler sets this to (StrokeCount - currentStrokeCount) / StrokeCount, so with 100
        // strokes and 25 done the overlay alpha is 0.75, reaching 0 at the last stroke.
        get { return _currAlpha; }
        set { _currAlpha = value; }
    }

    //Tasks associated with this tooth
    public CategoryTask CatTask
    {
        // Never returns null: a missing task is replaced once by a None task, which is then kept.
        get
        {

            if (_task == null)
            {
                _task = new CategoryTask(Constants.Task.None);
            }
            return _task;
        }
        set { _task = value; }
    }

    public GameObject TeethGameObj
    {
        get
        {
            return teethGameObj;
        }
        set
        {
            teethGameObj = value;
        }
    }

    public float StrokeCount {
        get { return strokeCount; }
        set { strokeCount = value; }
    }

    public void resetState()
    {
        // Stops any running animation first, so it cannot keep moving the tooth away from the
        // restored position.
        if (gameObject.animation.isPlaying)
        {
            gameObject.animation.Stop();
        }

        teethGameObj.transform.localPosition = startPosition;
        teethGameObj.GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 1);
    }
}
