/*
 * Holds the login and Facebook linker components plus the player's PlayFab ID and name, which
 * starts as "PlayerName".
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;

namespace BrivaVia
{
	public class PlayFabAccount : MonoBehaviour
	{
		public PlayFabLogin Login;
		public AccountLinker_Facebook LinkerFacebook;
		private string playerName = "PlayerName";

		public string PlayFabId { get; set; }
		public string PlayerName { get { return playerName; } set { playerName = value; } }
	}
}
