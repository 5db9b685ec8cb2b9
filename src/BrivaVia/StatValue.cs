using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace BrivaVia
{
	/// <summary>
	/// A counted stat, kept on the server as the statistics NAME (overall), NAME_Daily and NAME_Day
	/// (the server day, yyyymmdd, the daily count belongs to).
	/// </summary>
	public class StatValue
	{
		private readonly string name;
		private int daily;
		private int day;

		public StatValue(string name)
		{
			this.name = name;
		}

		public int Overall { get; private set; }

		/// <summary>
		/// Counted since the start of the server's current day.
		/// </summary>
		public int Daily { get { return day == Today() ? daily : 0; } }

		public void Add(int amount)
		{
			daily = Daily + amount;
			day = Today();
			Overall += amount;

			UpdateUserStatisticsRequest request = new UpdateUserStatisticsRequest();
			request.UserStatistics = new Dictionary<string, int>();
			request.UserStatistics.Add(name, Overall);
			request.UserStatistics.Add(name + "_Daily", daily);
			request.UserStatistics.Add(name + "_Day", day);
			PlayFabClientAPI.UpdateUserStatistics(request, null, UpdateFailed);
		}

		internal void Read(Dictionary<string, int> statistics)
		{
			int value;
			Overall = statistics.TryGetValue(name, out value) ? value : 0;
			daily = statistics.TryGetValue(name + "_Daily", out value) ? value : 0;
			day = statistics.TryGetValue(name + "_Day", out value) ? value : 0;
		}

		private static int Today()
		{
			DateTime now = Skorepina.ServerTime.GetSoftServerTime();
			return now.Year * 10000 + now.Month * 100 + now.Day;
		}

		internal static void UpdateFailed(PlayFabError error)
		{
			Debug.Log("StatValue - Statistics failed. Error: " + error.Error + ", message: " + error.ErrorMessage);
			Skorepina.TriggerPlayFabError();
		}
	}
}
