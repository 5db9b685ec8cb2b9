// Stand-in for the Unity engine: UnityEngine.RangeAttribute (inspector only, no effect here).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}
}
