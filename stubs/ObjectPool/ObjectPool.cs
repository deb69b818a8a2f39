// Stand-in for the ObjectPool script: spawns recycled instances of a prefab, or new ones.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	private static readonly Dictionary<Component, Stack<Component>> pools = new Dictionary<Component, Stack<Component>>();
	private static readonly Dictionary<Component, Component> prefabOf = new Dictionary<Component, Component>();

	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		T spawned = null;
		Stack<Component> pool;
		if (pools.TryGetValue(prefab, out pool)) {
			while (spawned == null && pool.Count > 0) {
				T recycled = (T)pool.Pop();
				spawned = recycled.gameObject ? recycled : null;
			}
		}
		if (spawned == null) {
			spawned = Object.Instantiate(prefab);
			prefabOf[spawned] = prefab;
		}
		spawned.transform.position = position;
		spawned.gameObject.SetActive(true);
		return spawned;
	}

	/// <summary>Deactivates a spawned instance and returns it to its prefab's pool.</summary>
	public static void Recycle<T>(this T spawned) where T : Component
	{
		spawned.gameObject.SetActive(false);
		Component prefab = prefabOf[spawned];
		if (!pools.ContainsKey(prefab)) {
			pools[prefab] = new Stack<Component>();
		}
		pools[prefab].Push(spawned);
	}
}
