/*
 * Lives across scene loads. Start waits for PlayFabMaster to load, then fetches the stored log.
 * Each Log_ method builds a line from the event name and a value, usually a type and level. For
 * example, a level 3 card gives "CardGotFromDarkPortal <type> 3".
 */
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;

// Records each world event it is given as one line of the player's "WorldLog" user data on the server.
public class WorldLoggerDWL : MonoBehaviour
{
	const string LOG_KEY = "WorldLog";

	public static WorldLoggerDWL Instance { get; private set; }

	string log = "";

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// New lines are appended to what the server already holds.
		PlayFabMaster.Instance.CallAfterEverythingIsLoaded(() =>
			PlayFabClientAPI.GetUserData(new GetUserDataRequest { Keys = new List<string> { LOG_KEY } }, LogLoaded, Failed));
	}

	public void Log_CardGotFromDarkPortal(CardDefinition card) { Record("CardGotFromDarkPortal", card.Type + " " + card.Lvl); }
	public void Log_TokenGotFromDarkPortal(TokenDefinition token) { Record("TokenGotFromDarkPortal", token.Type + " " + token.Lvl); }
	public void Log_CardGotFromBountyHunter(CardDefinition card) { Record("CardGotFromBountyHunter", card.Type + " " + card.Lvl); }
	public void Log_TokenGotFromBountyHunter(TokenDefinition token) { Record("TokenGotFromBountyHunter", token.Type + " " + token.Lvl); }
	public void Log_GotNewBountyHunterTitle(string title) { Record("GotNewBountyHunterTitle", title); }

	/// <summary>
	/// The stored text goes in front, so lines recorded before it arrived stay after it.
	/// </summary>
	void LogLoaded(GetUserDataResult result)
	{
		UserDataRecord record;
		if (result.Data.TryGetValue(LOG_KEY, out record))
			log = record.Value + log;
	}

	/// <summary>
	/// The whole log is uploaded on every call, not only the new line. A failed upload is only
	/// logged as a warning.
	/// </summary>
	void Record(string eventName, string value)
	{
		string line = eventName + " " + value;
		Debug.Log("WorldLoggerDWL - " + line);
		log += line + "\n";
		PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest { Data = new Dictionary<string, string> { { LOG_KEY, log } } }, null, Failed);
	}

	void Failed(PlayFabError error)
	{
		Debug.LogWarning("WorldLoggerDWL - " + error.ErrorMessage);
	}
}
