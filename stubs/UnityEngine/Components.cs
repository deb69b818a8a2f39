// Stand-in for the Unity engine's built-in components: animation clips with events, sound and
// colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default, Once, Loop }

	/// <summary>One clip: a length, a wrap mode and events that send their method name as it plays past their time.</summary>
	public class Animation : Behaviour
	{
		public float length = 1;
		public WrapMode wrapMode = WrapMode.Once;
		private readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
		private float time;

		public bool isPlaying { get; private set; }

		public void AddEvent(float eventTime, string methodName) { events.Add(new KeyValuePair<float, string>(eventTime, methodName)); }

		public void Play()
		{
			isPlaying = true;
			time = 0;
		}

		public void Stop()
		{
			isPlaying = false;
			time = 0;
		}

		internal void Tick(float deltaTime)
		{
			if (!isPlaying) {
				return;
			}
			float from = time;
			time += deltaTime;
			List<string> passed = events.FindAll(e => e.Key > from && e.Key <= time).ConvertAll(e => e.Value);
			if (time >= length) {
				if (wrapMode == WrapMode.Loop) {
					time -= length;
				} else {
					isPlaying = false;
				}
			}
			passed.ForEach(gameObject.SendMessage);
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size;
	}
}
