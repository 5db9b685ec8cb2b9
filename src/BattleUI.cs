/*
 * Only holds two inspector-assigned Transforms, named for ability icons and hit marks.
 */
using UnityEngine;

public class BattleUI : MonoBehaviour
{
    public Transform abilityIconParent;
    public Transform hitMarkParent;
}
