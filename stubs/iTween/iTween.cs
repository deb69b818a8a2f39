// Stand-in for the iTween animation library: MoveFrom and ShakeScale, played over frames.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private static readonly System.Random random = new System.Random();
	private bool shake;
	private Vector3 start, amount, rest;
	private float duration, elapsed;

	/// <summary>Puts the object at from and moves it back to where it stood over time seconds.</summary>
	public static void MoveFrom(GameObject target, Vector3 from, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.rest = target.transform.localPosition;
		tween.start = from;
		tween.duration = time;
		target.transform.localPosition = from;
	}

	/// <summary>Shakes the object's scale by up to amount for time seconds, then restores it.</summary>
	public static void ShakeScale(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.shake = true;
		tween.rest = target.transform.localScale;
		tween.amount = amount;
		tween.duration = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float left = Math.Max(0, 1 - elapsed / duration);
		if (shake) {
			transform.localScale = rest + amount * (left * (float)(random.NextDouble() * 2 - 1));
		} else {
			transform.localPosition = rest + (start - rest) * left;
		}
		enabled = left > 0;
	}
}
