/*
 * Shows the extra arena entry price in a Text, refreshing it on each ArenaEntriesExtraChanged
 * event while the component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArenaEntriesGemsLabel : MonoBehaviour
{
    public Text label;


    void OnEnable()
    {
        PlayFabMaster.Instance.ArenaEntriesExtraChanged += Refresh;
        // Fills the label at once instead of waiting for a change event.
        Refresh();
    }

    void OnDisable()
    {
        if(PlayFabMaster.Instance != null)
            PlayFabMaster.Instance.ArenaEntriesExtraChanged -= Refresh;
    }

    void Refresh()
    {
        label.text = "" + PlayFabMaster.Instance.GetArenaEntryExtraPrice();
    }

}
