// Stand-in for the Unity engine: UnityEngine.UI.Graphic (something drawn, with a colour).
namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color { get; set; } = Color.white;
	}
}
