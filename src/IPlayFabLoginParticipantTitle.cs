using System.Collections.Generic;
using PlayFab.ClientModels;

/// <summary>
/// Told the title data at login; the keys it names are the ones asked for.
/// </summary>
public interface IPlayFabLoginParticipantTitle
{
	List<string> GetTitleDataKeys();
	void TitleDataReceived(GetTitleDataResult result);
}
