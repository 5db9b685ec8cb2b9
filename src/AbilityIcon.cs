using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Icon with a value shown where an ability took effect, for a moment.
/// </summary>
public class AbilityIcon : MonoBehaviour
{
    public Text text;
    public float showTime = 1f;

    public void Show(string text)
    {
        this.text.text = text;
        gameObject.SetActive(true);
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
