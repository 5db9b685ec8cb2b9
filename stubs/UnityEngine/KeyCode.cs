// Stand-in for the Unity engine: UnityEngine.KeyCode (the keys a phone has, Unity's values).
namespace UnityEngine {
	public enum KeyCode {
		None = 0,
		Backspace = 8,
		Return = 13,
		Escape = 27,
		Space = 32,
		Menu = 319
	}
}
