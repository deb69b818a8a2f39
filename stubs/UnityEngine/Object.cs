// Stand-in for the Unity engine's object model: objects, components, behaviours and transforms.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			if (component != null) {
				GameObject copy = Engine.Copy(component.gameObject, null);
				return copy.components[component.gameObject.components.IndexOf(component)];
			}
			return Engine.Copy((GameObject)original, null);
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		/// <summary>Takes the object out of every Find at once; it is torn down at the end of the frame.</summary>
		public static void Destroy(Object o)
		{
			// A component passed here fails the cast to GameObject, whereas Unity's Destroy
			// removes just that component.
			foreach (GameObject go in ((GameObject)o).Tree()) {
				go.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			foreach (GameObject go in ((GameObject)o).Tree()) {
				go.kept = true;
			}
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>Deactivating stops the coroutines of the object and its children; activating wakes their behaviours.</summary>
		public void SetActive(bool value)
		{
			if (active == value) {
				return;
			}
			if (!value) {
				Engine.Disable(this);
			}
			active = value;
			if (value && activeInHierarchy) {
				Engine.Enable(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy) {
				Engine.Wake(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			// Inactive objects are included, unlike Unity's GetComponentsInChildren, which skips
			// them by default.
			foreach (GameObject go in Tree()) {
				foreach (Component c in go.components) {
					if (c is T) {
						found.Add((T)c);
					}
				}
			}
			return found.ToArray();
		}

		/// <summary>Calls the method, private ones too, on every behaviour of this object.</summary>
		public void SendMessage(string methodName)
		{
			Engine.Send(this, methodName);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws.
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Objects.FindAll(go => go.tag == tag).ToArray();
		}

		/// <summary>This object and all below it, parents first.</summary>
		internal List<GameObject> Tree()
		{
			List<GameObject> tree = new List<GameObject> { this };
			foreach (Transform child in transform.children) {
				tree.AddRange(child.gameObject.Tree());
			}
			return tree;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Position is the parent's position plus localPosition; rotation is kept as Euler angles.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position {
			// The parent's rotation and scale are ignored, unlike Unity, which applies them to the
			// child's world position.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
		}

		public Vector3 localEulerAngles {
			get { return new Vector3(localRotation.x, localRotation.y, localRotation.z); }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				// Reparenting keeps localPosition, so the world position moves with the new
				// parent; Unity's parent setter keeps the world position instead.
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
			}
		}

		public void Rotate(Vector3 eulerAngles)
		{
			// Adds the angles component by component, unlike Unity, which composes the rotations
			// as quaternions.
			localRotation = Quaternion.Euler(new Vector3(localRotation.x + eulerAngles.x, localRotation.y + eulerAngles.y, localRotation.z + eulerAngles.z));
		}

		public Transform FindChild(string childName) { return children.Find(t => t.gameObject.name == childName); }
		public Transform GetChild(int index) { return children[index]; }
		public int GetChildCount() { return children.Count; }
	}
}
