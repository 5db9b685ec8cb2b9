using System;
using System.Collections.Generic;
using Google2u;

/// <summary>
/// A token a player owns: its type and level. Never changes once made (cards share them), and
/// tokens of the same type and level are equal. Text form: "TYPE,LVL"; a list joins them by ';'.
/// </summary>
public class TokenDefinition
{
    private readonly string type;
    private readonly int lvl;

    private TokenDefinition(string type, int lvl)
    {
        this.type = type;
        this.lvl = lvl;
    }

    public string Type { get { return type; } }
    public int Lvl { get { return lvl; } }

    public static TokenDefinition FromData(string type, int lvl)
    {
        return new TokenDefinition(type, lvl);
    }

    public static TokensRow GetTokenRow(TokenDefinition token)
    {
        return Tokens.Instance.GetRow((Tokens.rowIds)Enum.Parse(typeof(Tokens.rowIds), token.type + "_" + token.lvl));
    }

    public override bool Equals(object obj)
    {
        TokenDefinition other = obj as TokenDefinition;
        return other != null && other.type == type && other.lvl == lvl;
    }

    public override int GetHashCode()
    {
        return (type ?? string.Empty).GetHashCode() * 31 + lvl;
    }

    public override string ToString()
    {
        return type + "," + lvl;
    }

    public static string ListToString(IEnumerable<TokenDefinition> tokens)
    {
        return string.Join(";", tokens);
    }

    public static List<TokenDefinition> ListFromString(string text)
    {
        var tokens = new List<TokenDefinition>();
        foreach (string item in Items(text))
        {
            tokens.AddRange(FromCells(item.Split(','), 0));
        }
        return tokens;
    }

    /// <summary>
    /// The items of a list text; an empty text is an empty list.
    /// </summary>
    internal static string[] Items(string text)
    {
        return (text ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// The tokens written as "TYPE,LVL" pairs in cells, from index start on.
    /// </summary>
    internal static TokenDefinition[] FromCells(string[] cells, int start)
    {
        var tokens = new TokenDefinition[(cells.Length - start) / 2];
        for (int i = 0; i < tokens.Length; i++)
        {
            tokens[i] = FromData(cells[start + 2 * i], int.Parse(cells[start + 2 * i + 1]));
        }
        return tokens;
    }
}
