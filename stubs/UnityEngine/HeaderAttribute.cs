// Stand-in for the Unity engine: UnityEngine.HeaderAttribute (inspector only, no effect here).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) { }
	}
}
