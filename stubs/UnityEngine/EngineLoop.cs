// Stand-in for the Unity engine: the player loop on simulated time, driven by the host and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class EngineLoop {
		class InvokeCall {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
		}

		internal const float FrameSeconds = 0.05f;
		public static bool QuitRequested;
		// Game time runs with the frames; real time also runs while the application is paused.
		internal static double now, realtime;
		internal static int frameCount;
		static bool paused;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeCall> invokes = new List<InvokeCall>();
		static readonly List<Object> doomed = new List<Object>();
		static List<Action> posted = new List<Action>();
		static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysNow = new HashSet<KeyCode>();

		// Live objects, in creation order.
		public static IEnumerable<GameObject> AllObjects {
			get { return objects.ToArray(); }
		}

		// One frame: posted actions, Start, Update, due Invokes, coroutines, then Destroys.
		// A paused or quitting application gets none.
		public static void Frame() {
			if (paused || QuitRequested) return;
			now += FrameSeconds;
			realtime += FrameSeconds;
			frameCount++;
			keysNow = keysNext;
			keysNext = new HashSet<KeyCode>();
			List<Action> actions = posted;
			posted = new List<Action>();
			foreach (Action a in actions) {
				try {
					a();
				} catch (Exception e) {
					Debug.LogException(e);
				}
			}
			List<MonoBehaviour> live = Behaviours(true);
			foreach (MonoBehaviour b in live) {
				if (b.started || !b.isActiveAndEnabled) continue;
				b.started = true;
				b.Message("Start");
				// As on a phone, a starting component hears that the application is not paused.
				b.Message("OnApplicationPause", false);
			}
			foreach (MonoBehaviour b in live) {
				if (b.started && b.isActiveAndEnabled) b.Message("Update");
			}
			RunInvokes();
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && c.Ready) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			Object[] due = doomed.ToArray();
			doomed.Clear();
			foreach (Object o in due) DestroyNow(o);
			keysNow.Clear();
		}

		// While paused the time passes with no frames.
		public static void Advance(float seconds) {
			if (paused) realtime += seconds;
			double end = now + seconds - 1e-6;
			while (now < end && !paused && !QuitRequested) Frame();
		}

		// Runs frames until done() holds (true) or maxSeconds have passed (false).
		public static bool RunUntil(Func<bool> done, float maxSeconds) {
			double end = now + maxSeconds - 1e-6;
			while (!done()) {
				if (now >= end) return false;
				Frame();
			}
			return true;
		}

		// Runs at the start of the next frame, never inside the caller.
		public static void Post(Action action) {
			posted.Add(action);
		}

		public static void HoldKey(KeyCode key) {
			keysNext.Add(key);
		}

		public static void Pause(bool paused) {
			EngineLoop.paused = paused;
			foreach (MonoBehaviour b in Behaviours(false)) b.Message("OnApplicationPause", paused);
		}

		// OnApplicationQuit; no frame runs after it.
		public static void Quit() {
			QuitRequested = true;
			foreach (GameObject go in AllObjects) {
				foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) {
					if (b.awoken) b.Message("OnApplicationQuit");
				}
			}
			PlayerPrefs.Save();
		}

		// Destroys everything at once without callbacks and clears all queues (between tests).
		public static void Reset() {
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			posted.Clear();
			keysNext.Clear();
			keysNow.Clear();
			now = 0;
			realtime = 0;
			frameCount = 0;
			QuitRequested = false;
			paused = false;
			SceneManagement.SceneManager.activeScene = "Boot";
			FastPoolManager.Clear();
			Advertisements.Advertisement.Ready = true;
			Advertisements.Advertisement.NextResult = Advertisements.ShowResult.Finished;
		}

		static List<MonoBehaviour> Behaviours(bool enabledOnly) {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken && (b.enabled || !enabledOnly)) found.Add(b);
				}
			}
			return found;
		}

		internal static void Register(GameObject go) {
			objects.Add(go);
		}

		internal static void AddCoroutine(Coroutine c) {
			coroutines.Add(c);
		}

		// A routine waiting for one that just ended goes on in the same frame, as in Unity.
		internal static void ResumeWaiters(Coroutine ended) {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && c.waitFor == ended) c.Step();
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine c in coroutines) {
				if (ReferenceEquals(c.owner, owner)) c.Stop();
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate) {
			invokes.Add(new InvokeCall { target = target, method = method, due = now + time, rate = rate });
		}

		static void CancelInvokes(MonoBehaviour target) {
			invokes.RemoveAll(i => ReferenceEquals(i.target, target));
		}

		static void RunInvokes() {
			foreach (InvokeCall call in invokes.ToArray()) {
				if (!invokes.Contains(call) || call.due > now + 1e-6) continue;
				if (call.rate < 0) invokes.Remove(call);
				else call.due += Math.Max(call.rate, FrameSeconds);
				if (!call.target.Message(call.method))
					Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called.");
			}
		}

		internal static void DestroyLater(Object obj) {
			doomed.Add(obj);
		}

		// OnDisable (if it was active) and OnDestroy, children too; then it equals null.
		internal static void DestroyNow(Object obj) {
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				if (c is Transform) return;
				Finish(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
				return;
			}
			bool wasActive = go.activeInHierarchy;
			foreach (Component c in go.components.ToArray()) Finish(c, wasActive);
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			go.transform.SetParentQuiet(null);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void Finish(Component c, bool wasActive) {
			Behaviour b = c as Behaviour;
			if (b != null && b.awoken) {
				if (wasActive && b.enabled) b.Message("OnDisable");
				b.Message("OnDestroy");
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) {
				StopCoroutines(mb);
				CancelInvokes(mb);
			}
			c.destroyed = true;
		}
	}
}
