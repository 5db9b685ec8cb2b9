/*
 * Plain holder for a player's name, ID, valor and rank.
 */
using UnityEngine;

public class ArenaScrollerData {

    public string PlayerName { get; set; }
    public int Valor { get; set; }
    public int Rank { get; set; }
    public string PlayerID { get; set; }
}
