// Stand-in for the Unity engine: UnityEngine.Transform (hierarchy and placement; no rotation maths).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		// Children by name, or a path "a/b"; inactive ones too.
		public Transform Find(string n) {
			Transform t = this;
			foreach (string part in n.Split('/')) {
				Transform next = null;
				foreach (Transform child in t.children) {
					if (child.name == part) {
						next = child;
						break;
					}
				}
				if (next == null) return null;
				t = next;
			}
			return t;
		}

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
