using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Answers which cards are where: targets, neighbours and the cards of each side.
/// </summary>
public class BattleObserver : MonoBehaviour
{
    /// <summary>
    /// The other side's card nearest to the card's slot (the lower slot on a tie); while that side
    /// has a taunting card, only taunting cards count, unless taunt is ignored.
    /// </summary>
    public BattleCard GetTargetCard(BattleCard card, bool ignoresTaunt = false)
    {
        BattleCardSlot[] slots = Slots(OtherSide(card));
        bool tauntOnly = !ignoresTaunt && GetAllBattleCards(OtherSide(card)).Exists(c => c.Taunt);
        int index = System.Array.IndexOf(Slots(SideOf(card)), card.Slot);
        BattleCard target = null;
        int distance = int.MaxValue;
        for (int i = 0; i < slots.Length; i++)
        {
            BattleCard other = slots[i].BattleCard;
            if (other != null && (!tauntOnly || other.Taunt) && Mathf.Abs(i - index) < distance)
            {
                target = other;
                distance = Mathf.Abs(i - index);
            }
        }
        return target;
    }

    public BattleCard GetRandomBattleCard(PLAYER_SIDE side)
    {
        List<BattleCard> cards = GetAllBattleCards(side);
        return cards.Count == 0 ? null : cards[Random.Range(0, cards.Count)];
    }

    public BattleCard GetWeakestBattleCard(PLAYER_SIDE side)
    {
        BattleCard weakest = null;
        foreach (BattleCard card in GetAllBattleCards(side))
        {
            if (weakest == null || card.HP < weakest.HP)
                weakest = card;
        }
        return weakest;
    }

    public List<BattleCard> GetAllBattleCards(PLAYER_SIDE side)
    {
        List<BattleCard> cards = new List<BattleCard>();
        foreach (BattleCardSlot slot in Slots(side))
        {
            if (slot.BattleCard != null)
                cards.Add(slot.BattleCard);
        }
        return cards;
    }

    /// <summary>
    /// The attacker's target and the cards in the slots next to it.
    /// </summary>
    public List<BattleCard> GetTargetCards_Neighbours(BattleCard card)
    {
        List<BattleCard> cards = new List<BattleCard>();
        BattleCard target = GetTargetCard(card, card.IgnoresTaunt);
        if (target == null)
            return cards;
        BattleCardSlot[] slots = Slots(SideOf(target));
        int index = System.Array.IndexOf(slots, target.Slot);
        for (int i = Mathf.Max(0, index - 1); i <= index + 1 && i < slots.Length; i++)
        {
            if (slots[i].BattleCard != null)
                cards.Add(slots[i].BattleCard);
        }
        return cards;
    }

    public List<BattleCard> GetTargetCards_All(BattleCard card)
    {
        return GetAllBattleCards(OtherSide(card));
    }

    public static PLAYER_SIDE SideOf(BattleCard card)
    {
        return card.Slot.side == BattleCardSlot.SIDE.PLAYER ? PLAYER_SIDE.PLAYER : PLAYER_SIDE.OPPONENT;
    }

    public static PLAYER_SIDE OtherSide(BattleCard card)
    {
        return card.Slot.side == BattleCardSlot.SIDE.PLAYER ? PLAYER_SIDE.OPPONENT : PLAYER_SIDE.PLAYER;
    }

    private BattleCardSlot[] Slots(PLAYER_SIDE side)
    {
        return side == PLAYER_SIDE.PLAYER ? BattleManager.Instance.playerSlots : BattleManager.Instance.enemySlots;
    }
}
