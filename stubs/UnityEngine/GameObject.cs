// Stand-in for the Unity engine: UnityEngine.GameObject (components, activation, lifecycle calls).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			EngineLoop.Register(this);
			AddComponent<Transform>();
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get {
				if (destroyed || !active) return false;
				Transform parent = transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) HierarchyActiveChanged(!was);
		}

		internal void SetActiveQuiet(bool value) {
			active = value;
		}

		// Awake/OnEnable (or OnDisable) through this object and its active children, parents first.
		internal void HierarchyActiveChanged(bool nowActive) {
			foreach (Component c in components.ToArray()) {
				Behaviour b = c as Behaviour;
				if (b == null || b.destroyed) continue;
				if (activeInHierarchy != nowActive) return;
				if (nowActive) b.Activate();
				else b.Deactivate();
			}
			foreach (Transform child in transform) {
				if (child.gameObject.active) child.gameObject.HierarchyActiveChanged(nowActive);
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType) {
			Component c = AddComponentRaw(componentType);
			Behaviour b = c as Behaviour;
			if (b != null && activeInHierarchy) b.Activate();
			return c;
		}

		internal Component AddComponentRaw(Type componentType) {
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add((T)(object)c);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false) {
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T>(List<T> found, bool includeInactive) {
			if (!includeInactive && !activeInHierarchy) return;
			found.AddRange(GetComponents<T>());
			foreach (Transform child in transform) child.gameObject.Collect(found, includeInactive);
		}

		// Active objects only, as Unity's.
		public static GameObject Find(string name) {
			foreach (GameObject go in EngineLoop.AllObjects) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}
	}
}
