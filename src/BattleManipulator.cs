using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves cards on the battlefield.
/// </summary>
public class BattleManipulator : MonoBehaviour
{
    /// <summary>
    /// Flies the attacker to the target and back over the next frames: onHit on arrival,
    /// onReturn once home.
    /// </summary>
    public void AttackMoveCard(BattleCard attacker, BattleCard target, Action<BattleCard> onHit, Action onReturn)
    {
        StartCoroutine(AttackMove(attacker, target, onHit, onReturn));
    }

    private IEnumerator AttackMove(BattleCard attacker, BattleCard target, Action<BattleCard> onHit, Action onReturn)
    {
        Vector3 home = attacker.transform.position;
        yield return attacker.Mover.Move(target.transform.position);
        onHit(target);
        yield return attacker.Mover.Move(home);
        onReturn();
    }
}
