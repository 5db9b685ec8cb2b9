// Stand-in for the Unity engine: UnityEngine.UI.Button.
using UnityEngine.Events;

namespace UnityEngine.UI {
	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent {
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

		// A player's tap (stand-in for the pointer event): only an active, enabled, interactable button answers.
		public bool Click() {
			if (!isActiveAndEnabled || !interactable) return false;
			onClick.Invoke();
			return true;
		}
	}
}
