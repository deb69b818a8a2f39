// Stand-in for the Unity engine's player loop, for a host program to drive: it registers what a
// scene name and a Resources name build, loads scenes, runs frames and sets the touch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
			public bool dead;
		}

		private class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
			public bool dead;
		}

		internal static readonly List<GameObject> all = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static readonly Dictionary<string, Func<Object>> resourceBuilders = new Dictionary<string, Func<Object>>();
		private static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static bool building;
		private static string pendingScene;
		private static bool pendingAdditive;

		/// <summary>The name of the scene loaded last.</summary>
		public static string SceneName { get; private set; }

		/// <summary>The live objects: not destroyed and active in the hierarchy.</summary>
		public static List<GameObject> Objects {
			get { return all.FindAll(go => !go.destroyed && go.activeInHierarchy); }
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string name, Func<Object> build) { resourceBuilders[name] = build; }

		/// <summary>Builds an object that lives outside every scene: no Awake, no Find, not destroyed by a load.</summary>
		public static T Prefab<T>(Func<T> build) where T : Object
		{
			building = true;
			int start = all.Count;
			T prefab = build();
			all.RemoveRange(start, all.Count - start);
			building = false;
			return prefab;
		}

		internal static Object Load(string name)
		{
			if (!resources.ContainsKey(name) && resourceBuilders.ContainsKey(name)) {
				resources[name] = Prefab(resourceBuilders[name]);
			}
			return resources.ContainsKey(name) ? resources[name] : null;
		}

		public static void SetTouch(bool down, Vector3 position)
		{
			Input.touching = down;
			Input.mousePosition = position;
		}

		internal static void LoadLevel(string name, bool additive)
		{
			pendingScene = name;
			pendingAdditive = additive;
		}

		/// <summary>Runs one frame of the given step: Start, Update, coroutines, invokes, animations, then the end of the frame.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> behaviours = Running();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && b.awoken && IsRunning(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.started && IsRunning(b)) {
					Call(b, "Update");
				}
			}
			foreach (Routine r in routines.ToArray()) {
				if (!r.dead && Time.time >= r.resumeAt) {
					Step(r);
				}
			}
			foreach (Invocation i in invocations.ToArray()) {
				if (!i.dead && Time.time >= i.at) {
					i.dead = i.repeat <= 0;
					i.at += i.repeat;
					Call(i.owner, i.method);
				}
			}
			foreach (GameObject go in Objects) {
				Animation animation = go.animation;
				if (animation != null && animation.enabled) {
					animation.Tick(deltaTime);
				}
			}
			EndOfFrame();
		}

		private static void EndOfFrame()
		{
			if (pendingScene != null && !pendingAdditive) {
				all.ForEach(go => go.destroyed |= !go.kept);
			}
			all.RemoveAll(go => go.destroyed);
			routines.RemoveAll(r => r.dead || r.owner.gameObject.destroyed);
			invocations.RemoveAll(i => i.dead || i.owner.gameObject.destroyed);
			if (pendingScene == null) {
				return;
			}
			string name = pendingScene;
			pendingScene = null;
			SceneName = name;
			int start = all.Count;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject go in all.GetRange(start, all.Count - start)) {
				if (go.transform.parent == null && go.activeSelf) {
					Enable(go);
				}
			}
		}

		private static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in Objects) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour) {
						found.Add((MonoBehaviour)c);
					}
				}
			}
			return found;
		}

		private static bool IsRunning(MonoBehaviour b)
		{
			return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		internal static void Add(GameObject go) { all.Add(go); }

		internal static void Wake(MonoBehaviour b)
		{
			if (b == null || building) {
				return;
			}
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled) {
				Call(b, "OnEnable");
			}
		}

		internal static void Enable(GameObject root)
		{
			foreach (GameObject go in root.Tree()) {
				if (go.activeInHierarchy) {
					go.components.ForEach(c => Wake(c as MonoBehaviour));
				}
			}
		}

		internal static void Disable(GameObject root)
		{
			foreach (GameObject go in root.Tree()) {
				routines.ForEach(r => r.dead |= r.owner.gameObject == go);
				if (go.activeInHierarchy && !building) {
					go.components.ForEach(c => { if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDisable"); });
				}
			}
		}

		/// <summary>Copies the object with its children and components, field values and all.</summary>
		internal static GameObject Copy(GameObject original, Transform parent)
		{
			bool wasBuilding = building;
			building = true;
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components.GetRange(1, original.components.Count - 1)) {
				Component clone = c.Clone();
				clone.gameObject = copy;
				MonoBehaviour b = clone as MonoBehaviour;
				if (b != null) {
					b.awoken = b.started = false;
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copy.transform);
			}
			copy.SetActive(original.activeSelf);
			building = wasBuilding;
			if (parent == null && copy.activeInHierarchy) {
				Enable(copy);
			}
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		private static void Step(Routine r)
		{
			if (!r.steps.MoveNext()) {
				r.dead = true;
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			// Any other yielded value, null included, resumes on the next frame; in this stub a
			// yielded IEnumerator is not run as a nested coroutine, unlike Unity, which waits for
			// it to finish.
			r.resumeAt = wait != null ? Time.time + wait.seconds : Time.time + 1e-6f;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invocations.ForEach(i => i.dead |= i.owner == owner && i.method == method);
		}

		/// <summary>Calls the method on every behaviour of the object; says whether any had it.</summary>
		internal static bool Send(GameObject go, string method)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour) {
					received |= Call((MonoBehaviour)c, method);
				}
			}
			return received;
		}

		/// <summary>A button press: sends the method to every live object's behaviours; says whether any had it.</summary>
		public static bool Press(string method)
		{
			bool received = false;
			foreach (GameObject go in Objects) {
				received |= Send(go, method);
			}
			return received;
		}

		/// <summary>Calls a parameterless method by name, private ones and those of base classes too.</summary>
		private static bool Call(MonoBehaviour b, string method)
		{
			string key = b.GetType().FullName + "." + method;
			MethodInfo info;
			if (!methods.TryGetValue(key, out info)) {
				for (Type t = b.GetType(); info == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = info;
			}
			if (info == null) {
				return false;
			}
			// Exceptions from the called method are rethrown with their own type and stack, so
			// they leave Frame and skip the rest of that frame. Unity instead logs them and goes
			// on to the next behaviour.
			try {
				// The return value is dropped, so a Start declared as IEnumerator runs none of its
				// body here, unlike Unity, which runs such a Start as a coroutine.
				info.Invoke(b, null);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
