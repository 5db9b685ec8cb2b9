using System.Collections.Generic;

/// <summary>
/// The tokens in the player's bag, read from PlayFabMaster's bag string once everything is
/// loaded and written back as text through PlayFabMaster to its data saver.
/// </summary>
public class PlayerTokens
{
    private static PlayerTokens instance;
    private readonly PlayFabMaster master;

    public static PlayerTokens Instance
    {
        get
        {
            // One bag per PlayFabMaster, so a new boot reads its own player's data.
            if (instance == null || instance.master != PlayFabMaster.Instance)
                instance = new PlayerTokens();
            return instance;
        }
    }

    private PlayerTokens()
    {
        TokensInBag = new List<TokenDefinition>();
        master = PlayFabMaster.Instance;
        master.CallAfterEverythingIsLoaded(Load);
    }

    public List<TokenDefinition> TokensInBag { get; private set; }

    private void Load()
    {
        TokensInBag = TokenDefinition.ListFromString(master.TokensInBagString);
    }

    private void Save()
    {
        master.UpdateTokensInBagString(TokenDefinition.ListToString(TokensInBag));
    }

    public void AddTokenInBag(TokenDefinition token, bool autoSave)
    {
        TokensInBag.Add(token);
        if (autoSave)
            Save();
    }

    public void AddTokensInBag(TokenDefinition[] tokens, bool autoSave)
    {
        TokensInBag.AddRange(tokens);
        if (autoSave)
            Save();
    }
}
