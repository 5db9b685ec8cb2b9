using System;
using System.Collections.Generic;
using Google2u;

/// <summary>
/// A card a player owns: type, level and the tokens set in it (never null). Never changes once
/// made; cards with the same type, level and tokens (in order) are equal, so copies group as one
/// key. Text form: "TYPE,LVL" then ",TYPE,LVL" per token; a list joins cards by ';'.
/// </summary>
public class CardDefinition
{
    private readonly string type;
    private readonly int lvl;
    private readonly TokenDefinition[] tokenDefinitions;

    private CardDefinition(string type, int lvl, TokenDefinition[] tokens)
    {
        this.type = type;
        this.lvl = lvl;
        tokenDefinitions = tokens;
    }

    public string Type { get { return type; } }
    public int Lvl { get { return lvl; } }
    public TokenDefinition[] TokenDefinitions { get { return tokenDefinitions; } }

    /// <summary>
    /// The tokens are copied, so the caller's array may change later; null gives no tokens.
    /// </summary>
    public static CardDefinition FromData(string type, int lvl, TokenDefinition[] tokens)
    {
        return new CardDefinition(type, lvl, tokens == null ? new TokenDefinition[0] : (TokenDefinition[])tokens.Clone());
    }

    public static CardsRow GetCardRow(CardDefinition cd)
    {
        return Cards.Instance.GetRow((Cards.rowIds)Enum.Parse(typeof(Cards.rowIds), cd.type + "_" + cd.lvl));
    }

    public override bool Equals(object obj)
    {
        CardDefinition other = obj as CardDefinition;
        if (other == null || other.type != type || other.lvl != lvl || other.tokenDefinitions.Length != tokenDefinitions.Length)
            return false;
        for (int i = 0; i < tokenDefinitions.Length; i++)
        {
            if (!Equals(tokenDefinitions[i], other.tokenDefinitions[i]))
                return false;
        }
        return true;
    }

    public override int GetHashCode()
    {
        int hash = (type ?? string.Empty).GetHashCode() * 31 + lvl;
        foreach (TokenDefinition token in tokenDefinitions)
        {
            hash = hash * 31 + (token == null ? 0 : token.GetHashCode());
        }
        return hash;
    }

    public override string ToString()
    {
        return tokenDefinitions.Length == 0 ? type + "," + lvl : type + "," + lvl + "," + string.Join(",", (object[])tokenDefinitions);
    }

    public static string ListToString(IEnumerable<CardDefinition> cards)
    {
        return string.Join(";", cards);
    }

    public static List<CardDefinition> ListFromString(string text)
    {
        var cards = new List<CardDefinition>();
        foreach (string item in TokenDefinition.Items(text))
        {
            string[] cells = item.Split(',');
            cards.Add(new CardDefinition(cells[0], int.Parse(cells[1]), TokenDefinition.FromCells(cells, 2)));
        }
        return cards;
    }
}
