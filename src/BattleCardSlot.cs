using UnityEngine;

public class BattleCardSlot : MonoBehaviour
{
    public enum SIDE { PLAYER, OPPONENT }

    public SIDE side;

    private BattleCard battleCard;
    /// <summary>
    /// Placing a card makes this its slot and moves it here; the card takes the slot's name.
    /// </summary>
    public BattleCard BattleCard
    {
        get { return battleCard; }
        set
        {
            battleCard = value;
            if (battleCard != null)
            {
                battleCard.Slot = this;
                battleCard.name = name + "_Card";
                battleCard.transform.SetParent(transform);
                battleCard.transform.position = transform.position;
            }
        }
    }
}
