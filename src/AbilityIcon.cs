using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Icon with a value shown where an ability took effect, for a moment, then given back to its pool.
/// </summary>
public class AbilityIcon : MonoBehaviour
{
    public Text text;
    public float showTime = 1f;
    public int poolID;

    public void Show(string text)
    {
        this.text.text = text;
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        FastPoolManager.GetPool(poolID).FastDestroy(gameObject);
    }
}
