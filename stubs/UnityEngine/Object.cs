// Stand-in for the Unity engine: UnityEngine.Object (destroyed objects equal null, Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		static int lastId;
		readonly int id = ++lastId;
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID() {
			return id;
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		public override int GetHashCode() {
			return id;
		}

		public override bool Equals(object other) {
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null) return false;
			return this == o;
		}

		public static implicit operator bool(Object exists) {
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			bool aLive = a, bLive = b;
			if (!aLive || !bLive) return aLive == bLive;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		// Unity destroys at the end of the frame (or t seconds later).
		public static void Destroy(Object obj, float t = 0f) {
			if (obj) EngineLoop.DestroyLater(obj, t);
		}

		public static void DestroyImmediate(Object obj) {
			if (obj) EngineLoop.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if (target is Component) go = ((Component)target).gameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original, Transform parent = null) where T : Object {
			Component c = original as Component;
			GameObject source = c != null ? c.gameObject : (GameObject)(Object)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			Cloner.Clone(source, parent, map);
			return (T)map[original];
		}

		public static T FindObjectOfType<T>() where T : Object {
			T[] all = FindObjectsOfType<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Components on active objects, in creation order.
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in EngineLoop.AllObjects) {
				if (!go.activeInHierarchy) continue;
				if (go is T) found.Add((T)(Object)go);
				foreach (Component c in go.components) if (c is T) found.Add((T)(Object)c);
			}
			return found.ToArray();
		}
	}
}
