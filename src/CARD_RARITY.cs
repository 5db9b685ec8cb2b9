/// <summary>
/// Card rarity; the card table's Rarity column holds these names.
/// </summary>
public enum CARD_RARITY { RARE, EPIC, LEGENDARY }
