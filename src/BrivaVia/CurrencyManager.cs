/*
 * Makes one CurrencyItem per code and, as an inventory login participant, sets each from the login
 * inventory; a code absent from it becomes zero.
 */
using PlayFab.ClientModels;

namespace BrivaVia
{
	/// <summary>
	/// The player's virtual currencies, filled from the inventory at login.
	/// </summary>
	public class CurrencyManager : IPlayFabLoginParticipantInventory
	{
		/// <summary>
		/// CurrencyStarChestReward indexes an array built as Gold, Gems, Food, Dust, TicketShreds
		/// by this enum's value, so both orders must match.
		/// </summary>
		public enum CURRENCY_TYPE { GOLD, GEMS, FOOD, DUST, TICKET_SHREDS }

		public CurrencyItem Gold = new CurrencyItem("GO");
		public CurrencyItem Gems = new CurrencyItem("GE");
		public CurrencyItem Food = new CurrencyItem("FO");
		public CurrencyItem Dust = new CurrencyItem("DU");
		public CurrencyItem TicketShreds = new CurrencyItem("TS");

		public void InventoryReceived(GetUserInventoryResult result)
		{
			Gold.Received(result.VirtualCurrency);
			Gems.Received(result.VirtualCurrency);
			Food.Received(result.VirtualCurrency);
			Dust.Received(result.VirtualCurrency);
			TicketShreds.Received(result.VirtualCurrency);
		}
	}
}
