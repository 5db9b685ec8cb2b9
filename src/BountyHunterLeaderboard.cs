/*
 * Refresh asks PlayFab for the top maxEntries of the gangsDefeated statistic. On success, one line
 * per entry is written into entriesText; a failure only logs a warning and leaves the old text.
 */
using System.Text;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using UnityEngine.UI;
using BrivaVia;

// The players who defeated the most gangs, from the server's leaderboard of that statistic.
public class BountyHunterLeaderboard : MonoBehaviour
{
	public Text entriesText;
	public int maxEntries = 10;

	public void Refresh()
	{
		PlayFabClientAPI.GetLeaderboard(new GetLeaderboardRequest { StatisticName = "gangsDefeated", StartPosition = 0, MaxResultsCount = maxEntries }, LeaderboardReceived,
			error => Debug.LogWarning("BountyHunterLeaderboard - " + error.ErrorMessage));
	}

	void LeaderboardReceived(GetLeaderboardResult result)
	{
		StringBuilder entries = new StringBuilder();
		foreach (PlayerLeaderboardEntry entry in result.Leaderboard)
			entries.AppendLine((entry.Position + 1) + ". " + entry.DisplayName + " " + Skorepina.Utils.GetFormatedAmount(entry.StatValue));
		entriesText.text = entries.ToString().TrimEnd();
	}
}
