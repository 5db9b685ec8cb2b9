/*
 * A card in battle that builds its stats from a table row and keeps a sibling CardUI showing them.
 * Setting CardDefinition loads the row, fills base and current stats, builds the ability manager
 * and refreshes the UI, where token bonuses are applied on top. Attack moves the card through the
 * battle manipulator, and the OnHit and OnReturn callbacks deal damage and repeat the attack.
 * GotHit applies armor, shield and thorns, then the card shows a hit mark, is reborn or dies.
 * Every HP change re-checks crazy mode, which adds damage, armor or taunt below an HP fraction,
 * and a stun blocks attacks and abilities.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using Google2u;
using CodeStage.AntiCheat.ObscuredTypes;

public class BattleCard : MonoBehaviour
{
    #region mono_dependencies
    private CardUI ui;
    /// <summary>
    /// Fetched lazily and cached. Most stat setters below call UI, so a CardUI must sit on the same
    /// GameObject before any stat is assigned.
    /// </summary>
    public CardUI UI
    {
        get
        {
            if (ui == null)
                ui = GetComponent<CardUI>();
            return ui;
        }
    }

    private MoveOnBCurve mover;
    /// <summary>
    /// Lazily cached sibling MoveOnBCurve, found the same way as UI.
    /// </summary>
    public MoveOnBCurve Mover
    {
        get
        {
            if (mover == null)
                mover = GetComponent<MoveOnBCurve>();
            return mover;
        }
    }
    #endregion

    #region variables
    public BattleCardSlot Slot
    {
        get; set;
    }

    private bool cardInTransition;
    /// <summary>
    /// Hits still to make in the current Attack. OnReturn counts it down.
    /// </summary>
    private int attackLeft;
    private CardAbilityManager abilityManager;

    private ObscuredInt lvl = 0;

    private CardDefinition cd;
    /// <summary>
    /// Assign this before calling anything else, because DataRow, CardConfig and abilityManager are
    /// only filled here.
    /// </summary>
    public CardDefinition CardDefinition
    {
        get { return cd; }
        set
        {
            cd = value;

            try
            {
                // The enum name is built as Type, underscore, level. Type "X" at level 2 gives
                // "X_2". If no such member exists, Enum.Parse throws ArgumentException and the
                // RAT_0 row is used instead.
                RowID = (Cards.rowIds)System.Enum.Parse(typeof(Cards.rowIds), cd.Type + "_" + cd.Lvl);
            }
            catch (ArgumentException)
            {
                RowID = Cards.rowIds.RAT_0;
            }

            // From here on every stat comes from the row, not from cd. After the fallback, Lvl is
            // the row's level, not cd.Lvl.
            DataRow = Cards.Instance.GetRow(RowID);
            CardConfig = CardFactory.Instance.GetCardConfigByType(DataRow._Type);
            Lvl = DataRow._Lvl;
            BaseHP = DataRow._HP;
            // DataRow and MaxHP must be set before HP. The HP setter compares against MaxHP and
            // reads DataRow for the crazy mode threshold.
            MaxHP = BaseHP;
            HP = MaxHP;
            BaseDMG = DataRow._Damage;
            NormalDmg = BaseDMG;
            BaseInitiative = DataRow._Initiative;
            Initiative = BaseInitiative;
            TokenSlots = DataRow._TokenSlots;
            Rarity = (CARD_RARITY)Enum.Parse(typeof(CARD_RARITY), DataRow._Rarity);
            Tokens = cd.TokenDefinitions;
            InitTaunt = DataRow._Taunt;
            Taunt = InitTaunt;
            InitIgnoresTaunt = DataRow._IgnoresTaunt;
            IgnoresTaunt = InitIgnoresTaunt;
            BaseBreakTauntProbability = DataRow._BreakTauntProbability;
            BreakTauntProbability = BaseBreakTauntProbability;
            BaseAttackCount = DataRow._AttackCount;
            AttackCount = BaseAttackCount;
            // Armor and thorns from the row are clamped to at least 0. Shield and life leech are
            // taken as they are.
            BaseArmor = Mathf.Max(0, DataRow._Armor);
            NormalArmor = BaseArmor;
            BaseShield = DataRow._Shield;
            Shield = BaseShield;
            AttackType = (ATTACK_TYPE)Enum.Parse(typeof(ATTACK_TYPE), DataRow._AttackType);
            BaseLifeLeech = DataRow._LifeLeech;
            LifeLeech = BaseLifeLeech;
            BaseThorns = Mathf.Max(0, DataRow._Thorns);
            Thorns = BaseThorns;
            IgnoresShield = DataRow._IgnoresShield;
            StunnedTurns = 0;
            // The card can be reborn only when the row names a non-empty rebirth row.
            CanRebirth = !string.IsNullOrEmpty(DataRow._Rebirth);

            if (CanRebirth)
            {
                try
                {
                    RebirthRowID = (Cards.rowIds)System.Enum.Parse(typeof(Cards.rowIds), DataRow._Rebirth);
                }
                catch (ArgumentException)
                {
                    RebirthRowID = Cards.rowIds.RAT_0;
                }

                CardsRow row = Cards.Instance.GetRow(RebirthRowID);
                // Carries over at most as many tokens as the rebirth row has slots. With 3 tokens
                // and 2 slots, the first two are rebuilt by type and level.
                int tokenSlots = Mathf.Min(row._TokenSlots, cd.TokenDefinitions.Length);
                TokenDefinition[] rebirthTokens = new TokenDefinition[tokenSlots];
                for (int i = 0; i < rebirthTokens.Length; i++)
                {
                    rebirthTokens[i] = TokenDefinition.FromData(cd.TokenDefinitions[i].Type, cd.TokenDefinitions[i].Lvl);
                }
                RebirthCardDefinition = global::CardDefinition.FromData(row._Type, row._Lvl, rebirthTokens);
            }

            AbilityConfig = CardFactory.Instance.GetAbilityConfigByType(DataRow._Ability_Sprite);
            // The ability manager is built from the finished row. RefreshAll comes last, so the UI
            // and token bonuses see every value assigned above.
            abilityManager = CardAbilityManager.FromDataRow(this, DataRow);
            RefreshAll();
        }
    }

    private Cards.rowIds rowID;
    public Cards.rowIds RowID
    {
        get { return rowID; }
        private set { rowID = value; }
    }

    private bool CanRebirth
    {
        get; set;
    }

    private Cards.rowIds RebirthRowID
    {
        get; set;
    }

    private CardDefinition RebirthCardDefinition
    {
        get; set;
    }

    private CardsRow DataRow
    {
        get { return dataRow; }
        set { dataRow = value; }
    }

    private CardConfig CardConfig
    {
        get { return cardConfig; }
        set { cardConfig = value; }
    }

    public AbilityConfig AbilityConfig
    {
        get { return abilityConfig; }
        private set { abilityConfig = value; }
    }

    private CardsRow dataRow;
    private CardConfig cardConfig;
    private AbilityConfig abilityConfig;

    public int Lvl
    {
        get { return lvl; }
        private set { lvl = value; }
    }

    public ObscuredInt BaseHP
    {
        get; private set;
    }

    public ObscuredInt MaxHP
    {
        get; private set;
    }

    private ObscuredInt hp;
    public ObscuredInt HP
    {
        get { return hp; }
        private set
        {
            hp = value;
            UI.SetHP(hp);
            // Marks the HP as damaged while it is below MaxHP.
            UI.MarkHPAsDamaged(HP < MaxHP);
            // Crazy mode is re-evaluated on every HP write, before listeners get the change
            // notification.
            CheckCrazyModeTriggerHP();
            NotificationCenter.DefaultCenter.PostNotification(gameObject, "BattleCardHpChanged");
        }
    }

    public ObscuredInt BaseDMG
    {
        get; private set;
    }

    private ObscuredInt normalDmg;
    private ObscuredInt NormalDmg
    {
        get { return normalDmg; }
        set
        {
            normalDmg = value;
            // The UI shows DMG, which includes any crazy mode bonus, not the plain normal damage.
            UI.SetDamage(DMG);
        }
    }

    public ObscuredInt DMG
    {
        get
        {
            // Token-adjusted damage plus the crazy mode bonus, which is 0 outside crazy mode.
            return NormalDmg + crazyModeAddDmg;
        }
    }
    /// <summary>
    /// Added before Mathf.RoundToInt, which rounds halves to even. The small offset makes 2.5 round
    /// to 3 instead of 2.
    /// </summary>
    private float roundEpsilon = 0.001f;
    public ObscuredInt BaseInitiative
    {
        get; private set;
    }

    private ObscuredInt initiative;
    public ObscuredInt Initiative
    {
        get { return initiative; }
        private set
        {
            initiative = value;
            UI.SetInitiative(initiative);
        }
    }

    private CARD_RARITY rarity;
    public CARD_RARITY Rarity
    {
        get { return rarity; }
        private set { rarity = value; }
    }

    public string CardName
    {
        get
        {
            return ScriptLocalization.Get(string.Format("Cards/{0}_Name", RowID.ToString()));
        }
    }

    private ObscuredInt tokenSlots;
    public ObscuredInt TokenSlots
    {
        get { return tokenSlots; }
        private set { tokenSlots = value; }
    }

    private TokenDefinition[] tokens;
    public TokenDefinition[] Tokens
    {
        get { return tokens; }
        private set { tokens = value; }
    }

    public bool InitTaunt
    {
        get; private set;
    }

    private bool crazyModeTaunt
    {
        get; set;
    }

    private bool taunt;
    public bool Taunt
    {
        // True while either the base taunt or the crazy mode taunt is set. Clearing the base taunt
        // leaves crazy mode taunt in effect.
        get { return taunt || crazyModeTaunt; }
        private set
        {
            taunt = value;
            UI.SetTaunt(taunt || crazyModeTaunt);
        }
    }

    public bool InitIgnoresTaunt
    {
        get; private set;
    }

    private bool ignoresTaunt;
    public bool IgnoresTaunt
    {
        get { return ignoresTaunt; }
        private set { ignoresTaunt = value; }
    }

    public ObscuredInt BaseAttackCount
    {
        get; private set;
    }

    private ObscuredInt attackCount;
    public ObscuredInt AttackCount
    {
        get { return attackCount; }
        private set
        {
            attackCount = value;
            UI.SetAttackCount(attackCount);
        }
    }

    public ObscuredInt BaseArmor
    {
        get; private set;
    }

    private ObscuredInt normalArmor;
    private ObscuredInt NormalArmor
    {
        get { return normalArmor; }
        set
        {
            normalArmor = value;
            UI.SetArmor(Armor);
        }
    }

    public ObscuredInt Armor
    {
        get
        {
            // Token-adjusted armor plus the crazy mode armor bonus.
            return NormalArmor + crazyModeAddArmor;
        }
    }

    public ObscuredInt BaseShield
    {
        get; private set;
    }

    private ObscuredInt shield;
    public ObscuredInt Shield
    {
        get { return shield; }
        private set
        {
            shield = value;
            UI.SetShield(shield);
        }
    }

    public ObscuredFloat BaseBreakTauntProbability
    {
        get; private set;
    }

    private ObscuredFloat breakTauntProbability;
    public ObscuredFloat BreakTauntProbability
    {
        get { return breakTauntProbability; }
        private set { breakTauntProbability = value; }
    }

    public ObscuredInt BaseLifeLeech
    {
        get; private set;
    }

    private ObscuredInt lifeLeech;
    public ObscuredInt LifeLeech
    {
        get { return lifeLeech; }
        private set
        {
            lifeLeech = value;
            UI.SetLifeLeech(lifeLeech);
        }
    }

    public ObscuredInt BaseThorns
    {
        get; private set;
    }

    private ObscuredInt thorns;
    public ObscuredInt Thorns
    {
        get { return thorns; }
        private set
        {
            thorns = value;
            UI.SetThorns(thorns);
        }
    }

    private bool ignoresShield;
    private bool IgnoresShield
    {
        get { return ignoresShield; }
        set { ignoresShield = value; }
    }

    public ATTACK_TYPE AttackType
    {
        get; private set;
    }

    public string Description
    {
        get
        {
            return ScriptLocalization.Get(string.Format("Cards/{0}_Desc", RowID.ToString()));
        }
    }

    public int AbilityCooldown
    {
        get
        {
            return DataRow._Ability_Cooldown;
        }
    }

    private bool canShowDescription = true;
    /// <summary>
    /// The setter also turns the portrait button on or off, so taps on it follow this flag.
    /// </summary>
    public bool CanShowDescription
    {
        get
        {
            return canShowDescription;
        }
        set
        {
            UI.portraitButton.enabled = value;
            canShowDescription = value;
        }
    }
    #endregion

    /// <summary>
    /// Pushes every stat to the UI and then applies token effects. Those setters push the
    /// token-adjusted values again, so the later values are what stays shown.
    /// </summary>
    void RefreshAll()
    {
        UI.SetName(CardName);
        UI.SetHP(HP);
        UI.SetDamage(DMG);
        UI.SetInitiative(Initiative);
        UI.SetPortrait(CardConfig.portraitSprite);
        UI.ShowStar(Lvl);
        UI.SetRarity(Rarity);
        UI.ShowTokens(TokenSlots, Tokens);
        UI.SetAbilitySprite(AbilityConfig.abilitySprite);
        UI.SetAttackCount(AttackCount);
        UI.SetArmor(Armor);
        UI.SetShield(Shield);
        UI.SetThorns(Thorns);
        UI.SetLifeLeech(LifeLeech);
        UI.SetTaunt(Taunt);
        UI.SetStunnedTurns(StunnedTurns);
        RecalculateTokensEffect();
    }

    public void ShowDescription()
    {
        if (CanShowDescription)
        {
            ImmortalUI.Instance.cardDescriptionScreen.Show(this);
        }
    }

    /// <summary>
    /// Call it after changing tokens, rebirth, level up etc thats changing card base values
    /// </summary>
    void RecalculateTokensEffect()
    {
        Recalculate_HP();
        Recalculate_DMG();
        Recalculate_Initiative();
        Recalculate_Armor();
        Recalculate_Thorns();
    }

    /// <summary>
    /// Each token adds its flat bonus and then multiplies, in array order, rounding after every
    /// token. With BaseHP 10, a token of +2 and ×1.5 gives 18, and a second token of ×1.25 gives
    /// 22.5, which rounds to 23. HP is then reset to the full MaxHP.
    /// </summary>
    private void Recalculate_HP()
    {
        ObscuredInt tmp = BaseHP;
        foreach (TokenDefinition token in Tokens)
        {
            TokensRow row = TokenDefinition.GetTokenRow(token);
            tmp += row._HPAdd;
            // The ObscuredInt value is multiplied as a number and rounded back to an int.
            tmp = Mathf.RoundToInt(tmp * row._HPMult + roundEpsilon);
        }
        MaxHP = tmp;
        HP = MaxHP;
    }

    private void Recalculate_DMG()
    {
        ObscuredInt tmp = BaseDMG;
        foreach (TokenDefinition token in Tokens)
        {
            TokensRow row = TokenDefinition.GetTokenRow(token);
            tmp += row._DmgAdd;
            tmp = Mathf.RoundToInt(tmp * row._DmgMult + roundEpsilon);
        }
        NormalDmg = tmp;
    }

    private void Recalculate_Initiative()
    {
        ObscuredInt tmp = BaseInitiative;
        foreach (TokenDefinition token in Tokens)
        {
            TokensRow row = TokenDefinition.GetTokenRow(token);
            tmp += row._InitiativeAdd;
            tmp = Mathf.RoundToInt(tmp * row._InitiativeMult + roundEpsilon);
        }
        Initiative = tmp;
    }

    /// <summary>
    /// Armor and thorns tokens only add a flat bonus and have no multiplier.
    /// </summary>
    private void Recalculate_Armor()
    {
        ObscuredInt tmp = BaseArmor;
        foreach (TokenDefinition token in Tokens)
        {
            TokensRow row = TokenDefinition.GetTokenRow(token);
            tmp += row._ArmorAdd;
        }
        NormalArmor = tmp;
    }

    private void Recalculate_Thorns()
    {
        ObscuredInt tmp = BaseThorns;
        foreach (TokenDefinition token in Tokens)
        {
            TokensRow row = TokenDefinition.GetTokenRow(token);
            tmp += row._ThornsAdd;
        }
        Thorns = tmp;
    }

    #region attack
    /// <summary>
    /// When the card isn't stunned, it picks one target and starts a move. It then yields once a
    /// frame until OnReturn clears cardInTransition. With no target or an attack count of 0 or
    /// less, it ends at once. When stunned, it only uses up one stun turn.
    /// </summary>
    public IEnumerator Attack()
    {
        if (StunnedTurns == 0)
        {
            BattleCard targetCard = BattleManager.Instance.battleDirector.battleObserver.GetTargetCard(this, IgnoresTaunt);
            // AttackCount is read again on each Attack, so buffs made during the battle count.
            attackLeft = AttackCount;
            if (targetCard && attackLeft > 0)
            {
                BattleManager.Instance.battleDirector.battleManipulator.AttackMoveCard(this, targetCard, OnHit, OnReturn);
                cardInTransition = true;
                while (cardInTransition) //wait until movement is done
                {
                    yield return null;
                }
            }
        }
        else
        {
            NextStunTurn();
        }
    }

    private void OnHit(BattleCard targetedCard)
    { //should be called when card touched the target
        AudioMaster.Instance.PlayBattleHit();

        List<BattleCard> cardsToHit = new List<BattleCard>();
        // MELEE hits only the touched card, SPLASH hits the observer's neighbour set and MASS hits
        // all its targets. Any other type leaves the list empty, so only the sound plays.
        if (AttackType == ATTACK_TYPE.MELEE)
        {
            cardsToHit.Add(targetedCard);
        }
        else if (AttackType == ATTACK_TYPE.SPLASH)
        {
            cardsToHit = BattleManager.Instance.battleDirector.battleObserver.GetTargetCards_Neighbours(this);
        }
        else if (AttackType == ATTACK_TYPE.MASS)
        {
            cardsToHit = BattleManager.Instance.battleDirector.battleObserver.GetTargetCards_All(this);
        }

        foreach (BattleCard card in cardsToHit)
        {
            // Damage respects the target's armor, and shield depending on IgnoresShield. Taunt
            // breaking and life leech are handled per target, so a MASS attack can leech once for
            // each card hit.
            ObscuredInt appliedDmg = card.GotHit(this, DMG, false, IgnoresShield);
            ResolveTauntBreaking(card);
            ResolveLifeLeech(appliedDmg);
        }
    }

    private void OnReturn()
    { //should be called when card return 
        // With AttackCount 2, the first return leaves 1 and attacks a newly chosen target. The
        // second return leaves 0 and ends the wait in Attack.
        attackLeft--;
        if (attackLeft > 0)
        {
            BattleCard targetCard = BattleManager.Instance.battleDirector.battleObserver.GetTargetCard(this, IgnoresTaunt);
            if (targetCard)
            {
                BattleManager.Instance.battleDirector.battleManipulator.AttackMoveCard(this, targetCard, OnHit, OnReturn);
            }
            else //stop the attack - there is no target to fight
            {
                // Clearing the flag ends the yield loop in Attack.
                cardInTransition = false;
            }
        }
        else //stop the attack
        {
            cardInTransition = false;
        }
    }

    private void ResolveTauntBreaking(BattleCard targetedCard)
    {
        // Random.value lies in 0 to 1. A probability of 0.3 breaks the taunt when the roll is at
        // most 0.3.
        if (breakTauntProbability > 0 && targetedCard.Taunt)
        {
            float result = UnityEngine.Random.value;
            if (result <= breakTauntProbability)
            {
                targetedCard.BreakTaunt();
            }
        }
    }

    private void ResolveLifeLeech(int appliedDmg)
    {
        if (lifeLeech > 0)
        {
            // Heals the smaller of the damage dealt and the leech value. Dealing 5 with a leech of
            // 3 heals 3, and the result is still capped at MaxHP.
            Heal(Mathf.Min(appliedDmg, lifeLeech));
        }
    }

    public void BreakTaunt()
    {
        AudioMaster.Instance.PlayBreakTaunt();
        Transform particle = FastPoolManager.GetPool(breakTauntParticlesCustomPoolID).FastInstantiate<Transform>();
        particle.position = transform.position;
        // Clears only the base taunt. Crazy mode taunt stays, and RefreshTaunt puts back the row's
        // starting value.
        Taunt = false;
    }

    public void RefreshTaunt()
    {
        Taunt = InitTaunt;
    }
    #endregion

    public int InstaKill(BattleCard attacker, bool thornsAplicable)
    {
        // Uses the current HP as damage and ignores armor and shield, so the hit takes HP to 0
        // unless the card can be reborn. Whether it triggers thorns is the caller's choice.
        return GotHit(attacker, HP, true, true, false, thornsAplicable);
    }

    /// <summary>
    /// Takes dmg to the card (dmg is reduced by armor and shield amounts)
    /// </summary>
    /// <param name="dmg">Dmg value</param>
    /// <param name="ignoresArmor">If set to true armor is ignored</param>
    /// <param name="ignoresShield">If set to true shield is ignored</param>
    /// <param name="isThornAttack">If set to true dmg from thorn attack can't kill the card</param>
    /// <param name="thornsAplicable">If set to true this dmg causes thorn attack</param>
    /// <returns>Applied damage.</returns>
    public int GotHit(BattleCard attacker, int dmg, bool ignoresArmor = false, bool ignoresShield = false, bool isThornAttack = false, bool thornsAplicable = true)
    {
        // Armor lowers damage but never below 1, so 3 against armor 5 deals 1. A positive shield
        // caps the hit at its value, so 10 against shield 4 deals 4. A thorn hit is capped at HP
        // minus 1 so it leaves the card alive.
        int tmpDmg = dmg;

        if (!ignoresArmor && Armor > 0)
            tmpDmg = Math.Max(1, tmpDmg - Armor);
        if (!ignoresShield && Shield > 0)
            tmpDmg = Mathf.Min(tmpDmg, Shield);
        if (isThornAttack)
            tmpDmg = Mathf.Min(HP - 1, tmpDmg);

        // Worked out before HP changes, so overkill isn't counted. With HP 3 and a hit of 8, the
        // applied damage is 3.
        int appliedDmg = Mathf.Min(HP, tmpDmg);

        // HP can go negative here. The setter updates the UI and crazy mode before the card is
        // reborn or destroyed.
        HP = HP - tmpDmg;
        if (HP > 0)
        {
            HitMark hitMark = FastPoolManager.GetPool(hitMarkCustomPoolID).FastInstantiate<HitMark>(BattleManager.Instance.UI.hitMarkParent);
            hitMark.transform.position = this.transform.position;
            hitMark.Show(tmpDmg);
        }
        else if (CanRebirth)
        {
            Rebirth();
        }
        else
        {
            Die();
        }

        // Thorns answer back with the applied damage, even when this card has just died or been
        // reborn.
        if (thornsAplicable)
            ResolveThornAttack(attacker, appliedDmg);

        return appliedDmg;
    }

    #region card_life
    private void Die()
    {
        AudioMaster.Instance.PlayBattleDeath();
        Transform deadParticles = FastPoolManager.GetPool(deadParticlesCustomPoolID).FastInstantiate<Transform>();
        deadParticles.position = this.transform.position;
        // Only deaths on the player side are counted for BattleTransporter.
        if (Slot.side == BattleCardSlot.SIDE.PLAYER)
        {
            BattleTransporter.Instance.PlayerCardsKilled++;
        }
        // The slot is emptied before the GameObject is handed to the factory for destruction.
        Slot.BattleCard = null;
        CardFactory.Instance.DestroyBattleCard(gameObject);
    }

    private void Rebirth()
    {
        AudioMaster.Instance.PlayBattleRebirth();
        Transform rebirthParticles = FastPoolManager.GetPool(rebirthParticlesCustomPoolID).FastInstantiate<Transform>();
        // The particles are placed 2 units below the card.
        rebirthParticles.position = new Vector3(this.transform.position.x, this.transform.position.y - 2, this.transform.position.z);
        // A fresh card is made from the rebirth definition and put into the same slot. Its stats
        // come from its own row, not from this card.
        Slot.BattleCard = CardFactory.Instance.CreateBattleCard(RebirthCardDefinition);
        CardFactory.Instance.DestroyBattleCard(gameObject);
    }

    private void ResolveThornAttack(BattleCard attacker, int appliedDamage)
    {
        if (Thorns > 0)
        {
            // Returns the smaller of the damage taken and Thorns. Taking 6 with thorns of 2
            // returns 2.
            ObscuredInt thornDmg = Mathf.Min(appliedDamage, Thorns);
            // The thorn hit ignores armor but respects shield and can't kill. It passes false for
            // thorns, so two cards with thorns don't keep trading hits.
            attacker.GotHit(this, thornDmg, true, false, true, false);
        }
    }

    /// <summary>
    /// Pool IDs that FastPoolManager uses for hit marks, death, rebirth and taunt-break effects.
    /// </summary>
    public int hitMarkCustomPoolID = 1;
    public int deadParticlesCustomPoolID = 2;
    public int rebirthParticlesCustomPoolID = 6;
    public int breakTauntParticlesCustomPoolID = 7;
    #endregion

    #region ability
    /// <summary>
    /// Called by manager on next ability turn
    /// </summary>
    public void NextTurnAbility()
    {
        // A stunned card skips its ability turn without lowering its stun count. Only a skipped
        // attack lowers it.
        if (StunnedTurns == 0)
        {
            abilityManager.NextTurn();
        }
    }

    public void AbilityTapped()
    {
        if (StunnedTurns == 0)
        {
            abilityManager.ActivateAbility();
        }
    }

    public bool IsAbilityApplicable()
    {
        // Reads the field directly. The result is the same as checking StunnedTurns.
        return (stunnedTurns == 0 && abilityManager.IsAbilityApplicable());
    }

    public void ApplyAbility()
    {
        if (StunnedTurns == 0)
        {
            abilityManager.ApplyAbility();
        }
    }
    #endregion

    #region aquired_actions

    public void Heal(int amount)
    {
        // Healing is capped at the current MaxHP.
        HP = Mathf.Min(MaxHP, HP + amount);
    }

    public void AddMaxHP(int amount)
    {
        // Raises the cap only. HP isn't written, so the damaged marker and crazy mode aren't
        // re-checked until HP next changes.
        MaxHP = MaxHP + amount;
    }

    public void AddDMG(int amount)
    {
        // Writing NormalDmg refreshes the damage shown, crazy bonus included.
        NormalDmg = NormalDmg + amount;
    }

    public void SubDMG(int amount)
    {
        // Damage cannot drop below 1 this way, and armor and shield cannot drop below 0.
        NormalDmg = Mathf.Max(1, NormalDmg - amount);
    }

    public void AddArmor(int amount)
    {
        NormalArmor = NormalArmor + amount;
    }

    public void SubArmor(int amount)
    {
        // The crazy mode armor bonus sits on top of this and isn't lowered.
        NormalArmor = Mathf.Max(0, NormalArmor - amount);
    }

    public void AddShield(int amount)
    {
        // No upper limit. A shield of 0 means GotHit doesn't cap damage.
        Shield = Shield + amount;
    }

    public void SubShield(int amount)
    {
        Shield = Mathf.Max(0, Shield - amount);
    }

    public void HitPerc(BattleCard attacker, float amount)
    {
        // Takes a fraction of the current HP, ignoring armor and shield, and triggers thorns. With
        // HP 30 and 0.25, the damage is 7.5 plus the offset, rounded to 8.
        int damage = Mathf.RoundToInt(HP * amount + roundEpsilon);
        GotHit(attacker, damage, true, true, false, true);
    }
    #endregion

    #region crazy_mode

    private bool isCrazyMode
    {
        get; set;
    }

    private ObscuredInt crazyModeAddDmg = 0;
    private ObscuredInt crazyModeAddArmor = 0;
    private bool crazyModeByHp = false;

    private void CheckCrazyModeTriggerHP()
    {
        // Crazy mode holds while HP is at or below the row's fraction of MaxHP. A fraction of 0.3
        // with MaxHP 20 triggers at HP 6 or lower.
        crazyModeByHp = (HP <= DataRow._CrazyModeHP * MaxHP);
        CheckCrazyMode();
    }

    private void CheckCrazyMode()
    {
        // Only a change of state acts, so bonuses aren't reapplied on every HP change while the
        // card is already crazy.
        if (crazyModeByHp)
        {
            if (!isCrazyMode)
            {
                ActivateCrazyMode();
            }
        }
        else
        {
            if (isCrazyMode)
            {
                DeactivateCrazyMode();
            }
        }
    }

    private void ActivateCrazyMode()
    {
        isCrazyMode = true;

        // Each bonus is applied only if the row sets it: positive damage or armor, or the taunt
        // flag. The rest stay at their reset values.
        if (DataRow._CrazyModeAddDmg > 0)
        {
            crazyModeAddDmg = DataRow._CrazyModeAddDmg;
            UI.SetDamage(DMG);
        }

        if (DataRow._CrazyModeAddArmor > 0)
        {
            crazyModeAddArmor = DataRow._CrazyModeAddArmor;
            UI.SetArmor(Armor);
        }

        if (DataRow._CrazyModeGainsTaunt)
        {
            crazyModeTaunt = true;
            UI.SetTaunt(Taunt);
        }
    }

    private void DeactivateCrazyMode()
    {
        // Resets all three bonuses to their idle values, whichever ones were turned on.
        isCrazyMode = false;
        crazyModeAddDmg = 0;
        UI.SetDamage(DMG);
        crazyModeAddArmor = 0;
        UI.SetArmor(Armor);
        crazyModeTaunt = false;
        UI.SetTaunt(Taunt);
    }
    #endregion

    #region stunning
    public int StunnedTurns
    {
        get { return stunnedTurns; }
        private set
        {
            // Stun overwrites the count rather than adding to it, so stunning for 1 a card that
            // has 3 turns left leaves 1.
            stunnedTurns = value;
            UI.SetStunnedTurns(stunnedTurns);
        }
    }

    private int stunnedTurns = 0;

    /// <summary>
    /// called on next turn if card is affected by stunning
    /// </summary>
    private void NextStunTurn()
    {
        // Called only from a skipped Attack. The count stops at 0, and the UI shows every step.
        if (StunnedTurns > 0)
        {
            StunnedTurns--;
        }
    }

    public void Stun(int turns)
    {
        StunnedTurns = turns;
    }
    #endregion

}
