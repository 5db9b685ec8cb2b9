using System;

public interface IPlayFabLoginParticipantServerTime
{
	void ServerTimeReceived(DateTime serverTime);
}
