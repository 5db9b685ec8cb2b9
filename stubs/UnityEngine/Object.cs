// Stand-in for the Unity engine: UnityEngine.Object (destroyed objects equal null, Destroy, Instantiate).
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

		// Unity destroys at the end of the frame.
		public static void Destroy(Object obj) {
			if (obj) EngineLoop.DestroyLater(obj);
		}

		// Only a root object is kept, as in Unity.
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).keepOnLoad = true;
		}

		public static GameObject Instantiate(GameObject original, Transform parent = null) {
			return Cloner.Clone(original, parent, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
		}
	}
}
