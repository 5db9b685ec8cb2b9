using UnityEngine;
using UnityEngine.UI;

// A menu entry whose Button can be tapped only while it is neither closed, disabled nor locked.
public class MenuButton : MonoBehaviour
{
	bool closed;
	bool disabled;
	bool locked;

	public bool Closed { get { return closed; } set { closed = value; Refresh(); } }
	public bool Disabled { get { return disabled; } set { disabled = value; Refresh(); } }
	public bool Locked { get { return locked; } set { locked = value; Refresh(); } }

	void Refresh()
	{
		Button button = GetComponent<Button>();
		if (button != null)
			button.interactable = !closed && !disabled && !locked;
	}
}
