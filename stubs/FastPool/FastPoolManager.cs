// Stand-in for the FastPool library: FastPoolManager (pools of prefab instances by id).
using System.Collections.Generic;
using UnityEngine;

public class FastPoolManager {
	static readonly Dictionary<int, FastPool> pools = new Dictionary<int, FastPool>();

	// Without createIfNotExists an unknown id gives null.
	public static FastPool GetPool(int id, GameObject prefab = null, bool createIfNotExists = true) {
		FastPool pool;
		if (!pools.TryGetValue(id, out pool) && createIfNotExists) {
			pool = new FastPool(prefab);
			pools[id] = pool;
		}
		return pool;
	}

	internal static void Clear() {
		pools.Clear();
	}
}
