using System.Collections.Generic;
using UnityEngine;

public class LevelEnemyDeck : MonoBehaviour {
    public Google2u.Cards.rowIds[] cards;

    public List<CardDefinition> GetCards() {
        var deck = new List<CardDefinition>();
        foreach (Google2u.Cards.rowIds id in cards) {
            Google2u.CardsRow row = Google2u.Cards.Instance.GetRow(id);
            deck.Add(CardDefinition.FromData(row._Type, row._Lvl, null));
        }
        return deck;
    }
}
