using UnityEngine;
using UnityEngine.UI;
using BrivaVia.Lantelin;

public abstract class AbstractStarChestReward : MonoBehaviour {
    //=============================================================================================
    // Public Methods
    //=============================================================================================
    public abstract void ApplyReward(bool root = true);
}
