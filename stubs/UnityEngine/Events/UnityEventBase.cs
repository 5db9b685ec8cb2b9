// Stand-in for the Unity engine: UnityEngine.Events.UnityEventBase (listeners added at run time are not copied by Instantiate).
namespace UnityEngine.Events {
	public abstract class UnityEventBase {
	}
}
