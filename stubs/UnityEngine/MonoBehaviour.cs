// Stand-in for the Unity engine: UnityEngine.MonoBehaviour (Invoke, coroutines; Start/Update run by EngineLoop).
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			EngineLoop.AddInvoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			EngineLoop.AddInvoke(this, methodName, time, repeatRate);
		}

		// Runs the routine at once up to its first yield, as Unity does.
		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			EngineLoop.AddCoroutine(c);
			c.Step();
			return c;
		}

		public void StopCoroutine(Coroutine routine) {
			if (routine != null && routine.owner == this) routine.Stop();
		}

		public void StopAllCoroutines() {
			EngineLoop.StopCoroutines(this);
		}
	}
}
