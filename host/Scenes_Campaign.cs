/*
 * Builds the single-player campaign: SinglePlayerManager with its SinglePlayerGui, a main screen,
 * a map with a button per quest and a star chest, and a screen per quest with a button per level.
 * Screen panels start inactive, and buttons call their own Tapped or a gui Show method. Level
 * buttons get decks from EnemyDeck, and each chest reward comes from Reward.
 */
using UnityEngine;
using UnityEngine.UI;
using BrivaVia;
using Google2u;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// These counts size the map buttons, the quest screens and each screen's level buttons.
		/// </summary>
		const int CampaignQuests = 3;
		const int CampaignLevels = 15;

		static partial void SinglePlayer_Campaign()
		{
			SinglePlayerManager manager = Add<SinglePlayerManager>("SinglePlayerManager");
			SinglePlayerGui gui = manager.gameObject.AddComponent<SinglePlayerGui>();
			manager.gui = gui;
			// One root Background image is shared by the main and map screens' BackgroundChangers,
			// each holding its own named sprite.
			Image background = Img("Background", null);

			MainScreen_SinglePlayer main = Add<MainScreen_SinglePlayer>("MainScreen");
			main.panel = Panel("MainPanel", main.transform);
			main.backgroundChanger = Changer(main.gameObject, background, "MainBackground");
			main.tributePanel = Add<TributePanel>("TributePanel", main.panel.transform);
			main.tributePanel.goldBonusText = Txt("GoldTribute", main.tributePanel.transform);
			main.tributePanel.xpBonusText = Txt("XpTribute", main.tributePanel.transform);
			Btn("CampaignButton", main.panel.transform).onClick.AddListener(gui.ShowMapScreen);
			gui.mainScreen = main;

			MapScreen map = Add<MapScreen>("MapScreen");
			map.panel = Panel("MapPanel", map.transform);
			map.backgroundChanger = Changer(map.gameObject, background, "MapBackground");
			Btn("MapBack", map.panel.transform).onClick.AddListener(gui.ShowMainScreen);
			map.questButtons = new MapQuestButton[CampaignQuests];
			for (int q = 1; q <= CampaignQuests; q++)
			{
				MapQuestButton b = Add<MapQuestButton>("MapQuest" + q, map.panel.transform);
				b.button = b.gameObject.AddComponent<Button>();
				b.button.onClick.AddListener(b.Tapped);
				b.questNumberText = Txt("MapQuest" + q + "Number", b.transform);
				b.starsText = Txt("MapQuest" + q + "Stars", b.transform);
				b.rim = Img("MapQuest" + q + "Rim", b.transform);
				map.questButtons[q - 1] = b;
			}
			StarChest chest = Add<StarChest>("StarChest", map.panel.transform);
			chest.starsText = Txt("StarChestStars", chest.transform);
			chest.rewards = new AbstractStarChestReward[14];
			// Fourteen rewards alternate gold and gems, named by tens: i = 0 gives
			// StarChest10Reward with 100 gold, i = 1 StarChest20Reward with 4 gems, and i = 13
			// StarChest140Reward with 28 gems.
			for (int i = 0; i < chest.rewards.Length; i++)
				chest.rewards[i] = i % 2 == 0
					? Reward("StarChest" + (i + 1) * 10, chest.transform, CurrencyManager.CURRENCY_TYPE.GOLD, (i + 1) * 100)
					: Reward("StarChest" + (i + 1) * 10, chest.transform, CurrencyManager.CURRENCY_TYPE.GEMS, (i + 1) * 2);
			map.starChest = chest;
			gui.mapScreen = map;

			gui.questScreens = new CampaignQuestScreen[CampaignQuests];
			for (int q = 1; q <= CampaignQuests; q++)
			{
				gui.questScreens[q - 1] = QuestScreen(q);
				Btn("QuestBack" + q, gui.questScreens[q - 1].panel.transform).onClick.AddListener(gui.ShowMapScreen);
			}
		}

		static CampaignQuestScreen QuestScreen(int q)
		{
			CampaignQuestScreen screen = Add<CampaignQuestScreen>("QuestScreen" + q);
			screen.questNumber = q;
			screen.panel = Panel("QuestPanel" + q, screen.transform);
			screen.levelButtons = new QuestLevelButton[CampaignLevels];
			for (int l = 1; l <= CampaignLevels; l++)
			{
				// Every level object is named after its quest and level, such as Quest2Level7,
				// with Number, Rim, Stars and Star1 to Star3 children.
				string name = "Quest" + q + "Level" + l;
				QuestLevelButton b = Add<QuestLevelButton>(name, screen.panel.transform);
				b.button = b.gameObject.AddComponent<Button>();
				b.button.onClick.AddListener(b.Tapped);
				b.levelNumberText = Txt(name + "Number", b.transform);
				b.rim = Img(name + "Rim", b.transform);
				LevelStars stars = Add<LevelStars>(name + "Stars", b.transform);
				stars.starImage1 = Img(name + "Star1", stars.transform);
				stars.starImage2 = Img(name + "Star2", stars.transform);
				stars.starImage3 = Img(name + "Star3", stars.transform);
				stars.starOutline1 = stars.starImage1.gameObject.AddComponent<Outline>();
				stars.starOutline2 = stars.starImage2.gameObject.AddComponent<Outline>();
				stars.starOutline3 = stars.starImage3.gameObject.AddComponent<Outline>();
				b.levelStars = stars;
				b.enemyDeck = b.gameObject.AddComponent<LevelEnemyDeck>();
				b.enemyDeck.cards = EnemyDeck(q, l);
				screen.levelButtons[l - 1] = b;
			}

			QuestChest chest = Add<QuestChest>("QuestChest" + q, screen.panel.transform);
			chest.chestButton = chest.gameObject.AddComponent<Button>();
			chest.chestButton.onClick.AddListener(chest.Tapped);
			chest.openedGO = Obj("QuestChest" + q + "Opened", chest.transform);
			chest.claimedGO = Obj("QuestChest" + q + "Claimed", chest.transform);
			// The quest chest pays 25 gems per quest number: 25, 50 and 75.
			chest.reward = Reward("QuestChest" + q, chest.transform, CurrencyManager.CURRENCY_TYPE.GEMS, 25 * q);
			screen.questChest = chest;
			return screen;
		}

		// Rats, one card more every three levels (up to five); from quest 2 on, the last cards are bosses.
		static Cards.rowIds[] EnemyDeck(int quest, int level)
		{
			Cards.rowIds[] bosses = { Cards.rowIds.BLOB_0, Cards.rowIds.OSIRIS_0, Cards.rowIds.PALADIN_0 };
			// One card more every three levels, capped at five: levels 1 to 3 give 1 card, 4 to 6
			// give 2, and 13 to 15 give 5.
			Cards.rowIds[] deck = new Cards.rowIds[Mathf.Min(1 + (level - 1) / 3, 5)];
			for (int k = 0; k < deck.Length; k++)
				deck[k] = deck.Length - k < quest ? bosses[deck.Length - 1 - k] : Cards.rowIds.RAT_0;
			return deck;
		}

		static BackgroundChanger Changer(GameObject screen, Image background, string spriteName)
		{
			BackgroundChanger changer = screen.AddComponent<BackgroundChanger>();
			changer.background = background;
			changer.sprite = new Sprite { name = spriteName };
			return changer;
		}

		static CurrencyStarChestReward Reward(string name, Transform parent, CurrencyManager.CURRENCY_TYPE currency, int amount)
		{
			// The reward is a child object named after the given name plus Reward.
			CurrencyStarChestReward reward = Add<CurrencyStarChestReward>(name + "Reward", parent);
			reward.currency = currency;
			reward.amount = amount;
			return reward;
		}
	}
}
