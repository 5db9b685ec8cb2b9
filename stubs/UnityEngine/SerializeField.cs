// Stand-in for the Unity engine: UnityEngine.SerializeField (Instantiate copies such private fields).
using System;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}
}
