/*
 * Abstract base for abilities linked to a BattleCard through Card; subclasses implement
 * ApplyAbility.
 */
using UnityEngine;

public abstract class AbstractCardAbility {

	public BattleCard Card { get; set; }
	public abstract void ApplyAbility();
}
