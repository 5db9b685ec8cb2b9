// Stand-in for the Unity engine: UnityEngine.TooltipAttribute (inspector only, no effect here).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class TooltipAttribute : Attribute {
		public TooltipAttribute(string tooltip) { }
	}
}
