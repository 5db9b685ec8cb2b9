// Stand-in for the Unity engine: UnityEngine.TextAreaAttribute (inspector only, no effect here).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class TextAreaAttribute : Attribute {
		public TextAreaAttribute() { }
	}
}
