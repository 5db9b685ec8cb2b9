/*
 * On wake, sets new crypto keys for obscured bool, int and float values. On each reported cheat
 * attempt, it logs the attempt, records it in the stats and may send an analytics event.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using static BrivaVia.Skorepina;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheatAttemptLogger : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        ObscuredBool.SetNewCryptoKey(138);
        ObscuredInt.SetNewCryptoKey(476359);
        ObscuredFloat.SetNewCryptoKey(369162);
    }

    public void CheatAttempted()
    {
        Debug.Log("Logging Cheat Attempt!");
        Stats.cheatAttempts.Add(1);

        // Players already flagged as cheaters send no further analytics event, though the stat is
        // still updated.
        if (!PlayFabMaster.Instance.CheaterFlag)
        {
            Analytics.CustomEvent("CheatAttempt", new Dictionary<string, object> {
                { "PlayerName", PlayFabMaster.Instance.PlayerName },
                { "PlayerID", PlayFabMaster.Instance.PlayerID }
            });
        }
    }
}
