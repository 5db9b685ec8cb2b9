using PlayFab.ClientModels;

public interface IPlayFabLoginParticipantAccount
{
	void AccountInfoReceived(GetAccountInfoResult result);
}
