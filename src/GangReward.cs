/// <summary>
/// What beating a bounty hunter's gang grants: currencies, XP, token draws and card draws by rarity.
/// </summary>
public class GangReward
{
    public int Gold;
    public int Gems;
    public int Dust;
    public int XP;
    public int Tokens;
    public int CardRare;
    public int CardEpic;
    public int CardLegendary;
}
