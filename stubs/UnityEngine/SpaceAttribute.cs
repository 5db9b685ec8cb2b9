// Stand-in for the Unity engine: UnityEngine.SpaceAttribute (inspector only, no effect here).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute {
		public SpaceAttribute() { }
	}
}
