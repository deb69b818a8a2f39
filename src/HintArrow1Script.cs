using UnityEngine;




/// <summary>
/// Replays the hint arrow animation a few times and then hides the arrow.
/// </summary>
public class HintArrow1Script : MonoBehaviour

{
	int counter = 0;
    // Use this for initialization
    void Start() {
 
    }
 
    // Update is called once per frame
    void Update() {
 
    }



	/// <summary>
	/// Each call counts one repeat; on the fifth call the arrow is deactivated.
	/// </summary>
	void repeat()
	{
		counter++;
		if(counter < 5)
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
