// Stand-in for the Unity engine: UnityEngine.Coroutine (a running routine and what it waits for).
using System;
using System.Collections;

namespace UnityEngine {
	public sealed class Coroutine {
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal bool done;
		internal Coroutine waitFor;
		int resumeFrame;
		double resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready {
			get {
				if (waitFor != null) return waitFor.done;
				return EngineLoop.frameCount >= resumeFrame && EngineLoop.now + 1e-6 >= resumeAt;
			}
		}

		internal void Step() {
			object yielded;
			try {
				if (!routine.MoveNext()) {
					Stop();
					EngineLoop.ResumeWaiters(this);
					return;
				}
				yielded = routine.Current;
			} catch (Exception e) {
				Debug.LogException(e);
				Stop();
				return;
			}
			waitFor = null;
			resumeFrame = EngineLoop.frameCount + 1;
			resumeAt = 0;
			// Any other yielded value, such as WaitForEndOfFrame, just waits one frame here; Unity
			// waits for what that value names.
			if (yielded is WaitForSeconds) resumeAt = EngineLoop.now + ((WaitForSeconds)yielded).seconds;
			else if (yielded is Coroutine) waitFor = (Coroutine)yielded;
		}

		internal void Stop() {
			done = true;
		}
	}
}
