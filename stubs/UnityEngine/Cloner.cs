// Stand-in for the Unity engine: what Object.Instantiate does (copy a hierarchy with its serialized fields).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	static class Cloner {
		// The clone gets the original's activeSelf; Awake/OnEnable run once every field is copied.
		internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject clone = Shell(original, map);
			clone.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				Component from = pair.Key as Component;
				if (from == null || from is Transform) continue;
				CopyFields(from, pair.Value, map);
				if (from is Behaviour) ((Behaviour)pair.Value).enabled = ((Behaviour)from).enabled;
			}
			clone.transform.SetParentQuiet(parent);
			if (clone.activeInHierarchy) clone.HierarchyActiveChanged(true);
			return clone;
		}

		static GameObject Shell(GameObject original, Dictionary<Object, Object> map) {
			GameObject clone = new GameObject(original.name);
			clone.SetActiveQuiet(original.activeSelf);
			map[original] = clone;
			foreach (Component c in original.components) {
				map[c] = c is Transform ? clone.transform : clone.AddComponentRaw(c.GetType());
			}
			Transform t = original.transform;
			clone.transform.localPosition = t.localPosition;
			clone.transform.localRotation = t.localRotation;
			foreach (Transform child in t) Shell(child.gameObject, map).transform.SetParentQuiet(clone.transform);
			return clone;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				bool engine = t.Assembly == typeof(Cloner).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || !engine && !f.IsPublic) continue;
					object value;
					if (Copy(f.GetValue(from), f.FieldType, map, out value)) f.SetValue(to, value);
				}
			}
		}

		// What Unity serializes, as far as the game's prefabs hold it: values, strings, engine objects
		// (remapped into the clone) and arrays of those; anything else keeps the new object's own value.
		static bool Copy(object value, Type type, Dictionary<Object, Object> map, out object copy) {
			copy = value;
			if (value == null || type.IsValueType || value is string) return true;
			if (value is Object) {
				Object mapped;
				if (map.TryGetValue((Object)value, out mapped)) copy = mapped;
				return true;
			}
			if (!(value is Array)) return false;
			Array from = (Array)value;
			Array to = Array.CreateInstance(type.GetElementType(), from.Length);
			for (int i = 0; i < from.Length; i++) {
				object item;
				if (!Copy(from.GetValue(i), type.GetElementType(), map, out item)) return false;
				to.SetValue(item, i);
			}
			copy = to;
			return true;
		}
	}
}
