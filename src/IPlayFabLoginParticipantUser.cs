using PlayFab.ClientModels;

public interface IPlayFabLoginParticipantUser
{
	void UserDataReceived(GetUserDataResult result);
}
