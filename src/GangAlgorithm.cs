using System;
using System.Collections.Generic;

/// <summary>
/// Forms the opponent deck of a bounty hunt (or a herd) and works out what beating it grants.
/// </summary>
public static class GangAlgorithm
{
    /// <summary>
    /// The gang is the given cards, in their order, as a deck of its own.
    /// </summary>
    public static List<CardDefinition> CreateGang(List<CardDefinition> inputCards)
    {
        return new List<CardDefinition>(inputCards);
    }

    /// <summary>
    /// Every card of the build adds power: 1 for rare, 2 for epic, 4 for legendary, times its
    /// level + 1. Currencies, XP and tokens follow the power; each two cards of a rarity in the
    /// build grant one card draw of that rarity.
    /// </summary>
    public static GangReward CreateReward(List<CardDefinition> inputCards)
    {
        int power = 0;
        int[] byRarity = new int[3];
        foreach (CardDefinition card in inputCards)
        {
            CARD_RARITY rarity = (CARD_RARITY)Enum.Parse(typeof(CARD_RARITY), CardDefinition.GetCardRow(card)._Rarity);
            power += (1 << (int)rarity) * (card.Lvl + 1);
            byRarity[(int)rarity]++;
        }

        GangReward reward = new GangReward();
        reward.Gold = 10 * power;
        reward.Gems = power / 10;
        reward.Dust = 2 * power;
        reward.XP = 5 * power;
        reward.Tokens = power / 5;
        reward.CardRare = byRarity[(int)CARD_RARITY.RARE] / 2;
        reward.CardEpic = byRarity[(int)CARD_RARITY.EPIC] / 2;
        reward.CardLegendary = byRarity[(int)CARD_RARITY.LEGENDARY] / 2;
        return reward;
    }
}
