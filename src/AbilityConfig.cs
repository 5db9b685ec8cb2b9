/*
 * Unity component holding an ability's sprite and a type string, which defaults to sprite_heal.
 */
using UnityEngine;

public class AbilityConfig : MonoBehaviour
{
   
    public Sprite abilitySprite;
    public string type = "sprite_heal";
}
