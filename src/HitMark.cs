using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Damage number shown over a hit card for a moment.
/// </summary>
public class HitMark : MonoBehaviour
{
    public Text text;
    public float showTime = 1f;

    public void Show(int dmg)
    {
        text.text = "-" + dmg;
        gameObject.SetActive(true);
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
