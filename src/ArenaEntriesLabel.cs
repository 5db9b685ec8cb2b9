/*
 * Shows the remaining arena entries against the maximum in a Text, refreshing it on each
 * ArenaEntriesLeftChanged event while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaEntriesLabel : MonoBehaviour
{
    public Text label;


    void OnEnable()
    {
        PlayFabMaster.Instance.ArenaEntriesLeftChanged += Refresh;
        Refresh();
    }

    void OnDisable()
    {
        if(PlayFabMaster.Instance != null)
            PlayFabMaster.Instance.ArenaEntriesLeftChanged -= Refresh;
    }

    void Refresh()
    {
        // For example, 3 entries left of a maximum of 5 shows "3/5".
        label.text = "" + PlayFabMaster.Instance.ArenaEntriesLeft + "/" + PlayFabMaster.Instance.GetArenaMaxEntries();
    }

}
