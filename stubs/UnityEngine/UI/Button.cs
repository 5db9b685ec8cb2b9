// Stand-in for the Unity engine: UnityEngine.UI.Button.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Button : Selectable {
		public UnityEvent onClick { get; } = new UnityEvent();

		// A player's tap (stand-in for the pointer event): only an active, enabled, interactable button answers.
		public bool Click() {
			if (!isActiveAndEnabled || !interactable) return false;
			onClick.Invoke();
			return true;
		}
	}
}
