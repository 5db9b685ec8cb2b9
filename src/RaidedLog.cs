/*
 * Shows a panel of retaliation log entries still flagged new and adds their stolen rubies to a
 * stat. It then clears every flag and uploads the serialized log to PlayFab user data. Show must
 * call Refresh before SaveLogAsSeen, since Refresh reads the flags that SaveLogAsSeen clears.
 */
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using BrivaVia;
using UnityEngine;
using UnityEngine.UI;

public class RaidedLog : MonoBehaviour
{
	public GameObject panel;

	public Text logText;

	public void Show(RetaliationLogger logger)
	{
		Refresh(logger);
		SaveLogAsSeen(logger);
		panel.SetActive(true);
	}

	public void Hide()
	{
		panel.SetActive(false);
	}

	private void Refresh(RetaliationLogger logger)
	{
		int rubiesStolen = 0;
		string text = string.Empty;
		foreach (RetaliationLogger.RetaliationLogItem logItem in logger.logItems)
		{
			if (logItem.NewLog)
			{
				// Each entry is prepended, so list order is reversed: items A then B display with
				// B above A.
				text = GetLogText(logItem) + "\n" + text;
				rubiesStolen += logItem.RubiesStolen;
			}
		}
		logText.text = text;
		// Only new entries count toward the sum; zero is added when none are new.
		Skorepina.Stats.rubiesRobbedOf.Add(rubiesStolen);
	}

	private string GetLogText(RetaliationLogger.RetaliationLogItem item)
	{
		// Picks the template by IsLord, then fills its {NAME} and {AMOUNT} placeholders.
		string text = item.IsLord ? I2.Loc.ScriptLocalization.MP_Raids_RaidedLog.Log_M : I2.Loc.ScriptLocalization.MP_Raids_RaidedLog.Log_F;
		text = text.Replace("{NAME}", GetWarlordName(item.IsLord, item.WarlordName));
		return text.Replace("{AMOUNT}", string.Empty + item.RubiesStolen);
	}

	private string GetWarlordName(bool isLord, string name)
	{
		if (isLord)
		{
			return "<color=#55C912>Warlord " + name + "</color>";
		}
		return "<color=#FF7979>Warlady " + name + "</color>";
	}

	private void SaveLogAsSeen(RetaliationLogger logger)
	{
		foreach (RetaliationLogger.RetaliationLogItem logItem in logger.logItems)
		{
			logItem.NewLog = false;
		}
		SaveRetaliationLog(logger.SerializeLog());
	}

	private void SaveRetaliationLog(string log)
	{
		UpdateUserDataRequest request = new UpdateUserDataRequest();
		request.Data = new Dictionary<string, string>();
		request.Data.Add("RetaliationLog", log);
		request.Permission = UserDataPermission.Public;
		// The connection panel stays up until the success callback hides it.
		ImmortalUI.Instance.connectionSoftPanel.Show();
		PlayFabGobbler.Instance.UpdateUserData(request, SaveRetaliationLogSuccess);
	}

	private void SaveRetaliationLogSuccess(UpdateUserDataResult result)
	{
		ImmortalUI.Instance.connectionSoftPanel.Hide();
	}

	private void PFFail(PlayFabError error)
	{
		ImmortalUI.Instance.connectionSoftPanel.Hide();
		PlayFabMaster.Instance.HandlePlayFabError();
	}
}
