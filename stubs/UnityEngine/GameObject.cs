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

		/// <summary>
		/// A destroyed object ignores SetActive here, while Unity throws a
		/// MissingReferenceException for it.
		/// </summary>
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

		/// <summary>
		/// This stub adds any component type, even a second Transform, where Unity refuses a second
		/// Transform and returns null.
		/// </summary>
		public T AddComponent<T>() where T : Component {
			Component c = AddComponentRaw(typeof(T));
			Behaviour b = c as Behaviour;
			if (b != null && activeInHierarchy) b.Activate();
			return (T)c;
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

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) if (c is T) found.Add((T)(object)c);
			return found.ToArray();
		}

		// The first on this active object or its active children, depth first.
		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}
	}
}
