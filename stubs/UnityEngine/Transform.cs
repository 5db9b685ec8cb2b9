// Stand-in for the Unity engine: UnityEngine.Transform (hierarchy and placement; no rotation maths).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; }

		/// <summary>
		/// Position just adds the parents' local positions, so unlike Unity, a parent's rotation
		/// and scale never change it.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
		}

		public int childCount {
			get { return children.Count; }
		}

		/// <summary>
		/// No check stops parenting under one's own child, which Unity refuses.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays = true) {
			if (newParent == parentTransform) return;
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			SetParentQuiet(newParent);
			if (worldPositionStays) position = world;
			bool nowActive = gameObject.activeInHierarchy;
			if (wasActive != nowActive) gameObject.HierarchyActiveChanged(nowActive);
		}

		internal void SetParentQuiet(Transform newParent) {
			if (parentTransform != null) parentTransform.children.RemoveAll(t => ReferenceEquals(t, this));
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		// A copy, so the hierarchy may change while it is walked.
		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
