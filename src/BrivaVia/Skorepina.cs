using System;
using System.Globalization;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace BrivaVia
{
	/// <summary>
	/// The backend framework, placed on the login object beside PlayFabAccount: currencies, stats,
	/// server time and formatting helpers for the whole game.
	/// </summary>
	public class Skorepina : MonoBehaviour
	{
		public static CurrencyManager Currency;
		public static PlayFabAccount Account;

		private void Awake()
		{
			Account = GetComponent<PlayFabAccount>();
			DontDestroyOnLoad(gameObject);
		}

		/// <summary>
		/// Registers the framework's own login participants: currencies from the inventory, stats
		/// read once the server time is known.
		/// </summary>
		public static void PreLogin()
		{
			Currency = new CurrencyManager();
			Account.Login.AddLoginParticipantInventory(Currency);
			Account.Login.AddLoginParticipantServerTime(new StatsLoader());
		}

		public static void TriggerPlayFabError()
		{
			PlayFabMaster.Instance.HandlePlayFabError();
		}

		public static class Stats
		{
			public static StatValue gangsDefeated = new StatValue("gangsDefeated");
			public static StatValue cheatAttempts = new StatValue("cheatAttempts");
			public static StatValue rubiesRobbedOf = new StatValue("rubiesRobbedOf");
		}

		private class StatsLoader : IPlayFabLoginParticipantServerTime
		{
			public void ServerTimeReceived(DateTime serverTime)
			{
				PlayFabClientAPI.GetUserStatistics(new GetUserStatisticsRequest(), StatisticsReceived, StatValue.UpdateFailed);
			}

			private void StatisticsReceived(GetUserStatisticsResult result)
			{
				Stats.gangsDefeated.Read(result.UserStatistics);
				Stats.cheatAttempts.Read(result.UserStatistics);
				Stats.rubiesRobbedOf.Read(result.UserStatistics);
			}
		}

		public static class ServerTime
		{
			private static DateTime lastServerTime;
			private static float lastServerTimeAt;

			/// <summary>
			/// Asks the server; answers null when it can not be reached.
			/// </summary>
			public static void GetServerTime(Action<DateTime?> onServerTime)
			{
				PlayFabClientAPI.GetTime(new GetTimeRequest(), result => {
					lastServerTime = result.Time;
					lastServerTimeAt = Time.realtimeSinceStartup;
					onServerTime(result.Time);
				}, error => {
					Debug.Log("Skorepina.ServerTime - GetTime failed. Error: " + error.Error + ", message: " + error.ErrorMessage);
					onServerTime(null);
				});
			}

			/// <summary>
			/// The last server time plus the time played since, without asking the server.
			/// </summary>
			public static DateTime GetSoftServerTime()
			{
				return lastServerTime.AddSeconds(Time.realtimeSinceStartup - lastServerTimeAt);
			}
		}

		public static class Utils
		{
			/// <summary>12345 gives "12,345".</summary>
			public static string GetFormatedAmount(int amount)
			{
				return amount.ToString("N0", CultureInfo.InvariantCulture);
			}

			/// <summary>"hh:mm:ss", with the days in front when there are any ("2d 03:04:05").</summary>
			public static string GetFormattedTime(int seconds)
			{
				TimeSpan t = TimeSpan.FromSeconds(Math.Max(0, seconds));
				string time = string.Format("{0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
				return t.Days > 0 ? t.Days + "d " + time : time;
			}
		}
	}
}
