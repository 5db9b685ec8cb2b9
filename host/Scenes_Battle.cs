/*
 * Builds the battle parts of the boot scene and the Battle scene's objects. Boot_Battle attaches a
 * card description screen to ImmortalUI and gives CardFactory the card template from
 * BattleCardTemplate. The templates sit under one inactive root kept across scene loads, and each
 * pooled one is registered with FastPoolManager under the id stored on it. Battle_Battle links
 * BattleManager to its director, UI and two rows of slots from BattleSlots.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		// BattleTransporter, AudioMaster with its clips, ImmortalUI's card description screen, and
		// the kept templates: the battle card for CardFactory and the pooled hit marks and icons.
		static partial void Boot_Battle()
		{
			Add<BattleTransporter>("BattleTransporter");

			// The clips are bare AudioClip objects carrying only a name.
			AudioMaster audio = Add<AudioMaster>("AudioMaster");
			audio.source = audio.gameObject.AddComponent<AudioSource>();
			audio.abilityHitClip = new AudioClip { name = "AbilityHit" };
			audio.abilityConsumeClip = new AudioClip { name = "AbilityConsume" };
			audio.cashManipulationClip = new AudioClip { name = "CashManipulation" };
			audio.battleHitClip = new AudioClip { name = "BattleHit" };
			audio.breakTauntClip = new AudioClip { name = "BreakTaunt" };
			audio.battleDeathClip = new AudioClip { name = "BattleDeath" };
			audio.battleRebirthClip = new AudioClip { name = "BattleRebirth" };

			// The description screen is a child of ImmortalUI and is registered on it at the end;
			// its panel starts inactive and its close button calls Hide.
			CardDescriptionScreen desc = Add<CardDescriptionScreen>("CardDescriptionScreen", ImmortalUI.Instance.transform);
			desc.panel = Panel("CardDescriptionPanel", desc.transform);
			Transform p = desc.panel.transform;
			desc.nameText = Txt("CardDescName", p);
			desc.descriptionText = Txt("CardDescText", p);
			desc.hpText = Txt("CardDescHP", p);
			desc.damageText = Txt("CardDescDamage", p);
			desc.initiativeText = Txt("CardDescInitiative", p);
			desc.attackCountText = Txt("CardDescAttackCount", p);
			desc.armorText = Txt("CardDescArmor", p);
			desc.shieldText = Txt("CardDescShield", p);
			desc.thornsText = Txt("CardDescThorns", p);
			desc.lifeLeechText = Txt("CardDescLifeLeech", p);
			Btn("CardDescriptionClose", p).onClick.AddListener(desc.Hide);
			ImmortalUI.Instance.cardDescriptionScreen = desc;

			GameObject templates = Obj("BattleTemplates", null, false);
			Object.DontDestroyOnLoad(templates);
			CardFactory.Instance.battleCardPrefab = BattleCardTemplate(templates.transform);
			HitMark hitMark = Add<HitMark>("HitMark", templates.transform);
			hitMark.text = hitMark.gameObject.AddComponent<Text>();
			// The same id is stored on the component and passed to GetPool: 1 for HitMark, then 3,
			// 4 and 5 for HealIcon, ArmorIcon and DmgIcon; the stun effect, with no component,
			// uses 15.
			hitMark.poolID = 1;
			FastPoolManager.GetPool(hitMark.poolID, hitMark.gameObject);
			string[] icons = { "HealIcon", "ArmorIcon", "DmgIcon" };
			for (int i = 0; i < icons.Length; i++)
			{
				AbilityIcon icon = Add<AbilityIcon>(icons[i], templates.transform);
				icon.text = icon.gameObject.AddComponent<Text>();
				icon.poolID = 3 + i;
				FastPoolManager.GetPool(icon.poolID, icon.gameObject);
			}
			FastPoolManager.GetPool(15, Obj("StunEffect", templates.transform));
		}

		static GameObject BattleCardTemplate(Transform parent)
		{
			// CardUI, MoveOnBCurve and BattleCard share one object, and each CardUI reference is a
			// named child of it.
			GameObject go = Obj("BattleCard", parent);
			Transform t = go.transform;
			CardUI ui = go.AddComponent<CardUI>();
			go.AddComponent<MoveOnBCurve>();
			go.AddComponent<BattleCard>();
			ui.nameText = Txt("Name", t);
			ui.hpText = Txt("HP", t);
			ui.damagedMark = Obj("Damaged", t);
			ui.damageText = Txt("Damage", t);
			ui.initiativeText = Txt("Initiative", t);
			ui.portraitImage = Img("Portrait", t);
			// The portrait and ability buttons sit on the same objects as their images.
			ui.portraitButton = ui.portraitImage.gameObject.AddComponent<Button>();
			ui.stars = new[] { Obj("Star1", t), Obj("Star2", t), Obj("Star3", t) };
			ui.rarityFrames = new[] { Obj("RareFrame", t), Obj("EpicFrame", t), Obj("LegendaryFrame", t) };
			// Five token texts named Token1 to Token5.
			ui.tokenTexts = new Text[5];
			for (int i = 0; i < ui.tokenTexts.Length; i++)
				ui.tokenTexts[i] = Txt("Token" + (i + 1), t);
			ui.attackCountText = Txt("AttackCount", t);
			ui.armorText = Txt("Armor", t);
			ui.shieldText = Txt("Shield", t);
			ui.thornsText = Txt("Thorns", t);
			ui.lifeLeechText = Txt("LifeLeech", t);
			ui.tauntMark = Obj("Taunt", t);
			ui.stunText = Txt("Stun", t);
			// Ability sprite, cooldown text and activated mark are children of the Ability object
			// rather than of the card.
			ui.abilityPanel = Obj("Ability", t);
			ui.abilityImage = Img("AbilitySprite", ui.abilityPanel.transform);
			ui.abilityButton = ui.abilityImage.gameObject.AddComponent<Button>();
			ui.abilityCooldownText = Txt("AbilityCooldown", ui.abilityPanel.transform);
			ui.abilityActivatedMark = Obj("AbilityActivated", ui.abilityPanel.transform);
			return go;
		}

		// BattleManager with its director, observer, manipulator and UI, and eight slots a side; it
		// fights the transporter's builds from its Start.
		static partial void Battle_Battle()
		{
			BattleManager manager = Add<BattleManager>("BattleManager");
			BattleDirector director = Add<BattleDirector>("BattleDirector", manager.transform);
			director.battleObserver = director.gameObject.AddComponent<BattleObserver>();
			director.battleManipulator = director.gameObject.AddComponent<BattleManipulator>();
			manager.battleDirector = director;
			BattleUI ui = Add<BattleUI>("BattleUI", manager.transform);
			ui.hitMarkParent = Obj("HitMarks", ui.transform).transform;
			ui.abilityIconParent = Obj("AbilityIcons", ui.transform).transform;
			manager.UI = ui;
			manager.playerSlots = BattleSlots("PlayerSlot", BattleCardSlot.SIDE.PLAYER, -3f, manager.transform);
			manager.enemySlots = BattleSlots("EnemySlot", BattleCardSlot.SIDE.OPPONENT, 3f, manager.transform);
		}

		static BattleCardSlot[] BattleSlots(string name, BattleCardSlot.SIDE side, float y, Transform parent)
		{
			// Eight slots per side, named with a 1-based suffix and spaced 2 apart along x at the
			// given height: PlayerSlot4 (i = 3) lands at (6, -3, 0), EnemySlot4 at (6, 3, 0).
			BattleCardSlot[] slots = new BattleCardSlot[8];
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i] = Add<BattleCardSlot>(name + (i + 1), parent);
				slots[i].side = side;
				slots[i].transform.position = new Vector3(2f * i, y, 0f);
			}
			return slots;
		}
	}
}
