using PlayFab.ClientModels;

public interface IPlayFabLoginParticipantInventory
{
	void InventoryReceived(GetUserInventoryResult result);
}
