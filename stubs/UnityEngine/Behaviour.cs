// Stand-in for the Unity engine: UnityEngine.Behaviour (enabled, and the lifecycle messages sent by reflection).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Behaviour : Component {
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		bool isEnabled = true;
		internal bool awoken;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (!awoken || destroyed || !gameObject.activeInHierarchy) return;
				if (value) Message("OnEnable");
				else Message("OnDisable");
			}
		}

		public bool isActiveAndEnabled {
			get { return isEnabled && !destroyed && gameObject.activeInHierarchy; }
		}

		internal void Activate() {
			if (!awoken) {
				awoken = true;
				Message("Awake");
			}
			if (isActiveAndEnabled) Message("OnEnable");
		}

		internal void Deactivate() {
			if (awoken && isEnabled) Message("OnDisable");
			MonoBehaviour mb = this as MonoBehaviour;
			if (mb != null) EngineLoop.StopCoroutines(mb);
		}

		static MethodInfo FindMethod(Type type, string name, int parameters) {
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name == name && m.GetParameters().Length == parameters) {
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		// Calls the named method if the class has it (false if not); an exception is logged, as Unity does.
		internal bool Message(string method, params object[] args) {
			MethodInfo m = FindMethod(GetType(), method, args.Length);
			if (m == null) return false;
			try {
				m.Invoke(this, args);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
			return true;
		}
	}
}
