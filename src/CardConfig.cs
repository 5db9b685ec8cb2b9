using UnityEngine;

/// <summary>
/// What a card type looks like: the portrait shown for every card of this type.
/// </summary>
public class CardConfig : MonoBehaviour
{
    public string type;
    public Sprite portraitSprite;
}
