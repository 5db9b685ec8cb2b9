using UnityEngine;
using BrivaVia;

/// <summary>
/// Names one of Skorepina.Stats (e.g. "gangsDefeated") for the component that reads it.
/// </summary>
public class RuntimeStat : MonoBehaviour
{
    public string statName;

    public StatValue GetStat()
    {
        return (StatValue)typeof(Skorepina.Stats).GetField(statName).GetValue(null);
    }
}
