/*
 * Builds the card and token factories and ImmortalUI's reward panel for the boot scene.
 * CardFactory gets one CardConfig per distinct card type and one AbilityConfig per distinct
 * ability sprite in the Cards table, each with a sprite named after that value.
 */
using System;
using System.Collections.Generic;
using Google2u;
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// CardFactory (card set, a config per card type and per ability sprite of the card table),
		// TokenFactory (token set) and ImmortalUI's reward panel.
		static partial void Boot_Cards()
		{
			CardFactory factory = Add<CardFactory>("CardFactory");
			factory.cardSet = factory.gameObject.AddComponent<CardSetUtil>();
			List<CardConfig> cardConfigs = new List<CardConfig>();
			List<AbilityConfig> abilityConfigs = new List<AbilityConfig>();
			foreach (Cards.rowIds id in Enum.GetValues(typeof(Cards.rowIds)))
			{
				CardsRow row = Cards.Instance.GetRow(id);
				// Rows are visited in rowIds order, and only the first row with a new type or
				// ability sprite creates a config, so shared values yield one config.
				if (!cardConfigs.Exists(c => c.type == row._Type))
				{
					CardConfig config = Add<CardConfig>("CardConfig_" + row._Type, factory.transform);
					config.type = row._Type;
					config.portraitSprite = new Sprite { name = row._Type };
					cardConfigs.Add(config);
				}
				if (!abilityConfigs.Exists(a => a.type == row._Ability_Sprite))
				{
					AbilityConfig config = Add<AbilityConfig>("AbilityConfig_" + row._Ability_Sprite, factory.transform);
					config.type = row._Ability_Sprite;
					config.abilitySprite = new Sprite { name = row._Ability_Sprite };
					abilityConfigs.Add(config);
				}
			}
			factory.cardConfigs = cardConfigs.ToArray();
			factory.abilityConfigs = abilityConfigs.ToArray();

			TokenFactory tokens = Add<TokenFactory>("TokenFactory");
			tokens.tokenSet = tokens.gameObject.AddComponent<TokenSetUtil>();

			// The reward panel hangs under ImmortalUI, which must already exist, and its close
			// button calls Hide.
			RewardPanel reward = Add<RewardPanel>("RewardPanel", ImmortalUI.Instance.transform);
			reward.panel = Panel("RewardPanelView", reward.transform);
			reward.rewardText = Txt("RewardText", reward.panel.transform);
			Btn("RewardPanelClose", reward.panel.transform).onClick.AddListener(reward.Hide);
			ImmortalUI.Instance.rewardPanel = reward;
		}
	}
}
