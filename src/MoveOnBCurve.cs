using System.Collections;
using UnityEngine;

/// <summary>
/// Moves its object along a quadratic Bezier curve that bends upwards.
/// </summary>
public class MoveOnBCurve : MonoBehaviour
{
    public float duration = 0.25f;
    public float height = 1f;

    public Coroutine Move(Vector3 to)
    {
        return StartCoroutine(MoveAlong(transform.position, to));
    }

    private IEnumerator MoveAlong(Vector3 from, Vector3 to)
    {
        Vector3 control = (from + to) * 0.5f + Vector3.up * height;
        float t = 0f;
        while (t < 1f)
        {
            t = Mathf.Min(1f, t + Time.deltaTime / duration);
            transform.position = Vector3.Lerp(Vector3.Lerp(from, control, t), Vector3.Lerp(control, to, t), t);
            yield return null;
        }
    }
}
