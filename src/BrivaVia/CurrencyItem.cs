using System;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace BrivaVia
{
	/// <summary>
	/// One virtual currency (code GO, GE, FO, DU or TS). Setting Amount sends the difference to
	/// the server.
	/// </summary>
	public class CurrencyItem
	{
		private readonly string code;
		private int amount;

		public event Action CurrencyChanged;

		public CurrencyItem(string code)
		{
			this.code = code;
		}

		public int Amount
		{
			get { return amount; }
			set
			{
				int change = value - amount;
				SetAmount(value);
				if (change > 0)
					PlayFabClientAPI.AddUserVirtualCurrency(new AddUserVirtualCurrencyRequest { VirtualCurrency = code, Amount = change }, null, ChangeFailed);
				else if (change < 0)
					PlayFabClientAPI.SubtractUserVirtualCurrency(new SubtractUserVirtualCurrencyRequest { VirtualCurrency = code, Amount = -change }, null, ChangeFailed);
			}
		}

		/// <summary>
		/// Answers true once the server took the amount, false when it refused (too little held);
		/// only a taken amount changes Amount.
		/// </summary>
		public void SubtractCurrency(int amount, Action<bool> onDone)
		{
			PlayFabClientAPI.SubtractUserVirtualCurrency(new SubtractUserVirtualCurrencyRequest { VirtualCurrency = code, Amount = amount }, result => {
				SetAmount(this.amount - amount);
				onDone(true);
			}, error => {
				Debug.Log("CurrencyItem - Subtracting " + amount + " " + code + " refused. Error: " + error.Error + ", message: " + error.ErrorMessage);
				onDone(false);
			});
		}

		internal void Received(Dictionary<string, int> virtualCurrency)
		{
			int value;
			SetAmount(virtualCurrency.TryGetValue(code, out value) ? value : 0);
		}

		private void SetAmount(int value)
		{
			amount = value;
			if (CurrencyChanged != null) CurrencyChanged();
		}

		private void ChangeFailed(PlayFabError error)
		{
			Debug.Log("CurrencyItem - Changing " + code + " failed. Error: " + error.Error + ", message: " + error.ErrorMessage);
			Skorepina.TriggerPlayFabError();
		}
	}
}
