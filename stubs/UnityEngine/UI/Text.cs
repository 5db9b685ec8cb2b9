// Stand-in for the Unity engine: UnityEngine.UI.Text.
namespace UnityEngine.UI {
	public class Text : Graphic {
		public string text { get; set; } = "";
	}
}
