using UnityEngine;

/// <summary>
/// Same as HintArrow1Script, but the repeat limit is the animCount constant.
/// </summary>
public class HintArrowScript : MonoBehaviour {
	private const int animCount = 5;
	int counter = 0;
    // Use this for initialization
    void Start() {
 
    }
 
    // Update is called once per frame
    void Update() {
 
    }
    /// <summary>
    /// The animation restarts only if it is still playing; from call animCount onward the object is
    /// hidden.
    /// </summary>
    void repeat()
	{
		counter++;
		if(counter < animCount)
		{
			if (gameObject.animation != null && gameObject.animation.isPlaying)
			{
				gameObject.animation.Stop();
				gameObject.animation.Play();
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
