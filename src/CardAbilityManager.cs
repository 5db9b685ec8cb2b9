/*
 * Holds one battle card's ability cooldown, activation state and the abilities built from its data
 * row, and mirrors that state to the card's UI. FromDataRow creates the manager; a negative
 * cooldown in the row means no abilities are built and the ability UI is hidden. The expected
 * cycle is: ActivateAbility once the cooldown has reached zero, then ApplyAbility runs every
 * ability in list order, then the next NextTurn restores the full cooldown and clears activation.
 * Each property setter calls Refresh, so the UI follows every change.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manages abilities for one card in battle scene.
/// </summary>
public class CardAbilityManager {

    private BattleCard card;

    private int initCooldown;
    private int cooldown;
    private bool activated;
    private bool currentlyApplied;

    private List<AbstractCardAbility> abilities = new List<AbstractCardAbility>();

    private CardAbilityManager() {}

    public int InitCooldown {
        get { return this.initCooldown; }
        // The setter calls Refresh, which reads card.UI, so card must be assigned before any
        // property is set.
        private set { this.initCooldown = value; this.Refresh(); }
    }

    public int Cooldown {
        get { return this.cooldown; }
        private set { this.cooldown = value; this.Refresh(); }
    }

    public bool Activated {
        get { return this.activated; }
        // Refresh runs only when the value actually changes.
        private set { if (this.activated != value) { this.activated = value; this.Refresh(); }}
    }
        

    public static CardAbilityManager FromDataRow(BattleCard card, Google2u.CardsRow DataRow) {
        CardAbilityManager manager = new CardAbilityManager();
        manager.card = card;
        // The first Refresh runs here with cooldown still 0 and activated false; the next two
        // setters redraw it with the real values.
        manager.InitCooldown = DataRow._Ability_Cooldown;
        manager.Cooldown = manager.InitCooldown;
        manager.Activated = false;

        // A cooldown of zero still builds abilities; only a negative one skips them.
        if (manager.InitCooldown >= 0) {
            //create abilities from card's data row

			manager.CreateAbilities(DataRow);
        }
            
        return manager;
    }

	/// <summary>
	/// Abilities are added in the order of these checks, and ApplyAbility runs them in that order.
	/// Numeric columns must be above zero and flag columns must be true; the percentage column is
	/// compared as a float.
	/// </summary>
	private void CreateAbilities(Google2u.CardsRow DataRow)
	{
		// update this when new ability is added accordingly to google table
		// even when no new abilities can be added easily without creating a source code for them

		this.abilities.Clear();
		if (DataRow._Ability_HealSelf > 0) {
			this.abilities.Add(Ability_Heal.Self(card,DataRow._Ability_HealSelf));
		}
		if (DataRow._Ability_HealRnd > 0) {
			this.abilities.Add(Ability_Heal.Random(card,DataRow._Ability_HealRnd));
		}
		if (DataRow._Ability_HealAll > 0) {
			this.abilities.Add(Ability_Heal.All(card,DataRow._Ability_HealAll));
		}
		if (DataRow._Ability_HitTarget > 0) {
			this.abilities.Add(Ability_Hit.Target(card,DataRow._Ability_HitTarget));
		}
		if (DataRow._Ability_HitRnd > 0) {
			this.abilities.Add(Ability_Hit.Random(card,DataRow._Ability_HitRnd));
		}
		if (DataRow._Ability_HitWeakest > 0) {
			this.abilities.Add(Ability_Hit.Weakest(card,DataRow._Ability_HitWeakest));
		}
		if (DataRow._Ability_HitAll > 0) {
			this.abilities.Add(Ability_Hit.All(card,DataRow._Ability_HitAll));
		}
		if (DataRow._Ability_AddDmgSelf > 0) {
			this.abilities.Add(Ability_ModDmg.AddSelf(card,DataRow._Ability_AddDmgSelf));
		}
		if (DataRow._Ability_AddDmgRnd > 0) {
			this.abilities.Add(Ability_ModDmg.AddRandom(card,DataRow._Ability_AddDmgRnd));
		}
		if (DataRow._Ability_AddDmgAll > 0) {
			this.abilities.Add(Ability_ModDmg.AddAll(card,DataRow._Ability_AddDmgAll));
		}
        if (DataRow._Ability_SubDmgTarget > 0) {
            this.abilities.Add(Ability_ModDmg.SubTarget(card,DataRow._Ability_SubDmgTarget));
        }
        if (DataRow._Ability_SubDmgRnd > 0) {
            this.abilities.Add(Ability_ModDmg.SubRandom(card,DataRow._Ability_SubDmgRnd));
        }
        if (DataRow._Ability_SubDmgAll > 0) {
            this.abilities.Add(Ability_ModDmg.SubAll(card,DataRow._Ability_SubDmgAll));
        }
		if (DataRow._Ability_AddArmorSelf > 0) {
			this.abilities.Add(Ability_ModArmor.AddSelf(card,DataRow._Ability_AddArmorSelf));
		}
		if (DataRow._Ability_AddArmorRnd > 0) {
			this.abilities.Add(Ability_ModArmor.AddRandom(card,DataRow._Ability_AddArmorRnd));
		}
		if (DataRow._Ability_AddArmorAll > 0) {
			this.abilities.Add(Ability_ModArmor.AddAll(card,DataRow._Ability_AddArmorAll));
		}
        if (DataRow._Ability_HitPercTarget > 0.0f) {
            this.abilities.Add(Ability_HitPerc.Target(card,DataRow._Ability_HitPercTarget));
        }
        if (DataRow._Ability_Consume == true) {
            this.abilities.Add(Ability_Consume.Random(card));
        }
        if (DataRow._Ability_InstaKillTarget == true) {
            this.abilities.Add(Ability_InstaKill.Target(card));
        }
        if (DataRow._Ability_InstaKillRandom == true) {
            this.abilities.Add(Ability_InstaKill.Random(card));
        }
        if (DataRow._Ability_StunTarget > 0) {
            this.abilities.Add(Ability_Stun.Target(card, DataRow._Ability_StunTarget));
        }
        if (DataRow._Ability_StunRandom > 0) {
            this.abilities.Add(Ability_Stun.Random(card, DataRow._Ability_StunRandom));
        }
        if (DataRow._Ability_StunAll > 0) {
            this.abilities.Add(Ability_Stun.All(card, DataRow._Ability_StunAll));
        }
	}

    public void NextTurn() {
        // The decrement stops at zero. For example, an initial cooldown of 2 goes 2, 1, 0 over two
        // calls.
        if (cooldown > 0) {
            this.Cooldown--;
        }
        // This check runs after the decrement in the same call, so once the ability has been
        // applied the cooldown goes back to the full initial value rather than one less.
        if (this.currentlyApplied == true) {
            this.Cooldown = this.initCooldown;
            this.Activated = false;
            this.currentlyApplied = false;
        }
    }

    public void ActivateAbility() {
        // A call made while the cooldown is above zero is ignored.
        if (cooldown <= 0) {
            this.Activated = true;
        }
    }

    public bool IsAbilityApplicable() {
        // A card that is activated but has no abilities, such as a row with a non-negative
        // cooldown and no ability columns set, reports false.
        return this.activated && this.abilities.Count > 0;
    }

    /// <summary>
    /// Apply this card's ability.
    /// </summary>
    public void ApplyAbility() {
        // The list is not checked for emptiness here, so currentlyApplied is still set and the
        // next NextTurn resets the cooldown.
        if (this.activated) {
            foreach (var ability in this.abilities) {
                ability.ApplyAbility();
            }
            this.currentlyApplied = true;
        }
    }

    private void Refresh() {
        if (this.initCooldown >= 0) {
            this.card.UI.ShowAbility(true);
            this.card.UI.SetAbilityCooldown(this.cooldown);
            this.card.UI.SetAbilityActivated(this.activated);
            // The button is interactable only when the card is not already activated and its
            // cooldown has reached zero.
            this.card.UI.SetAbilityInteractable(!this.activated && this.cooldown <= 0);
        } else {
            this.card.UI.ShowAbility(false);
        }
    }
}
