using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Damage number shown over a hit card for a moment, then given back to its pool.
/// </summary>
public class HitMark : MonoBehaviour
{
    public Text text;
    public float showTime = 1f;
    public int poolID;

    public void Show(int dmg)
    {
        text.text = "-" + dmg;
        Invoke("Hide", showTime);
    }

    void Hide()
    {
        FastPoolManager.GetPool(poolID).FastDestroy(gameObject);
    }
}
