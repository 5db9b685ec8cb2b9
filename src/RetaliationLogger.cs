using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

/// <summary>
/// The raids other players made on this one, kept in the player's RetaliationLog user data:
/// one line an entry, "new|lord|rubies|name" (the name last, so it may hold the separator).
/// </summary>
public class RetaliationLogger
{
	private const string DataKey = "RetaliationLog";

	public List<RetaliationLogItem> logItems = new List<RetaliationLogItem>();

	public RetaliationLogger(string log)
	{
		if (string.IsNullOrEmpty(log))
		{
			return;
		}
		foreach (string line in log.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] fields = line.Split(new[] { '|' }, 4);
			logItems.Add(new RetaliationLogItem(fields[3], bool.Parse(fields[1]), int.Parse(fields[2]), bool.Parse(fields[0])));
		}
	}

	public string SerializeLog()
	{
		string log = string.Empty;
		foreach (RetaliationLogItem item in logItems)
		{
			log += item.NewLog + "|" + item.IsLord + "|" + item.RubiesStolen + "|" + item.WarlordName + "\n";
		}
		return log;
	}

	/// <summary>
	/// Reads the player's log from the server and hands it over once it arrives.
	/// </summary>
	public static void Load(Action<RetaliationLogger> onLoaded)
	{
		GetUserDataRequest request = new GetUserDataRequest();
		request.Keys = new List<string> { DataKey };
		ImmortalUI.Instance.connectionSoftPanel.Show();
		PlayFabClientAPI.GetUserData(request, result =>
		{
			ImmortalUI.Instance.connectionSoftPanel.Hide();
			UserDataRecord record;
			result.Data.TryGetValue(DataKey, out record);
			onLoaded(new RetaliationLogger(record != null ? record.Value : null));
		}, error =>
		{
			Debug.Log("RetaliationLogger - GetUserData failed. Error: " + error.Error + " ErrorMessage: " + error.ErrorMessage);
			PlayFabMaster.Instance.HandlePlayFabError();
		});
	}

	public class RetaliationLogItem
	{
		public bool NewLog { get; set; }
		public int RubiesStolen { get; private set; }
		public bool IsLord { get; private set; }
		public string WarlordName { get; private set; }

		public RetaliationLogItem(string warlordName, bool isLord, int rubiesStolen, bool newLog)
		{
			WarlordName = warlordName;
			IsLord = isLord;
			RubiesStolen = rubiesStolen;
			NewLog = newLog;
		}
	}
}
