// Stand-in for the Unity engine: UnityEngine.UI.Outline.
namespace UnityEngine.UI {
	public class Outline : MonoBehaviour {
		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
	}
}
