// Stand-in for the EasyTween library: EasyTween (opens or closes the object at once, no animation).
using UnityEngine;

public class EasyTween : MonoBehaviour {
	// The object it animates; its own object when not set.
	public GameObject rectTransform;

	GameObject Target {
		get { return rectTransform != null ? rectTransform : gameObject; }
	}

	public void OpenCloseObjectAnimation() {
		Target.SetActive(!Target.activeSelf);
	}

	public bool IsObjectOpened() {
		return Target.activeSelf;
	}
}
