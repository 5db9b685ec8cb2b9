/*
 * Base for star chest rewards; each subclass grants its reward in ApplyReward, where root defaults
 * to true.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractStarChestReward : MonoBehaviour {
    //=============================================================================================
    // Public Methods
    //=============================================================================================
    public abstract void ApplyReward(bool root = true);
}
