using UnityEngine;

/// <summary>
/// Shows the card chosen for disenchantment, or the empty slot.
/// </summary>
public class DisenchantmentSlot : MonoBehaviour
{
    public GameObject emptyGO;
    public Transform cardHolder;

    private CardPreview card;

    public CardDefinition Definition { get; private set; }

    public void Refresh(CardDefinition cd)
    {
        Definition = cd;
        if (card != null)
        {
            CardFactory.Instance.DestroyCard(card.gameObject);
            card = null;
        }
        if (cd != null)
        {
            card = CardFactory.Instance.CreateCard(cd, cardHolder);
        }
        emptyGO.SetActive(cd == null);
    }
}
