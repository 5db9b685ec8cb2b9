// Stand-in for the FastPool library: FastPool (reuses instances that were given back).
using System.Collections.Generic;
using UnityEngine;

public class FastPool {
	readonly GameObject prefab;
	readonly List<GameObject> cache = new List<GameObject>();

	internal FastPool(GameObject prefab) {
		this.prefab = prefab;
	}

	// An instance of the prefab (a new object with T when the pool has none), active, under parent.
	public T FastInstantiate<T>(Transform parent = null) where T : Component {
		cache.RemoveAll(go => !go);
		GameObject instance;
		if (cache.Count > 0) {
			instance = cache[cache.Count - 1];
			cache.RemoveAt(cache.Count - 1);
			instance.transform.SetParent(parent, false);
			instance.SetActive(true);
		} else if (prefab != null) {
			instance = Object.Instantiate(prefab, parent);
			instance.SetActive(true);
		} else {
			instance = new GameObject(typeof(T).Name);
			instance.transform.SetParent(parent, false);
			if (instance.GetComponent<T>() == null) instance.AddComponent<T>();
		}
		return instance.GetComponent<T>();
	}

	public void FastDestroy(GameObject instance) {
		if (!instance) return;
		instance.SetActive(false);
		cache.Add(instance);
	}
}
