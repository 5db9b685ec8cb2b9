/*
 * Builds the boot-scene and main-menu user interfaces in code, as two partial methods of Scenes.
 * Boot_MM hangs a card selection screen under ImmortalUI and adds LoginInitialization to the UI
 * root. MainMenu_MM creates a manager with its GUI, then the card build screen, disenchantment
 * chamber, daily quests screen and shreds label under that GUI. Each builder follows one pattern:
 * create the component, create its children, store them in the component's fields, then wire
 * buttons to the component's own methods.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Host
{
	public static partial class Scenes
	{
		static partial void Boot_MM()
		{
			// The selection screen sits under ImmortalUI's transform and is also stored on
			// ImmortalUI.Instance, so it is reachable both through the hierarchy and through that
			// field.
			Transform ui = ImmortalUI.Instance.transform;
			CardSelectionScreen selection = Add<CardSelectionScreen>("CardSelectionScreen", ui);
			selection.panel = Panel("CardSelectionPanel", selection.transform);
			selection.cardsText = Txt("CardSelectionCards", selection.panel.transform);
			ImmortalUI.Instance.cardSelectionScreen = selection;

			// LoginInitialization goes on the UI root object itself, not on a child.
			ui.gameObject.AddComponent<LoginInitialization>();
		}

		static partial void MainMenu_MM()
		{
			// The manager is the root and the GUI sits under it, linked by the Gui field as well;
			// every screen below is parented to the GUI's transform.
			MMManager manager = Add<MMManager>("MMManager");
			MMGui gui = Add<MMGui>("MMGui", manager.transform);
			manager.Gui = gui;

			gui.cardBuildScreen = CardBuildScreen(gui.transform);
			DisenchantmentChamber(gui.transform);
			gui.dailyQuestsScreen = DailyQuestsScreen(gui.transform);

			// The label's Text is added to the label's own object rather than to a child.
			TicketShredsLabel shreds = Add<TicketShredsLabel>("TicketShredsLabel", gui.transform);
			shreds.label = shreds.gameObject.AddComponent<Text>();
		}

		// What a Localize component does on its text: the term's translation, edited by the
		// OnLocalization callback, becomes the text.
		static void Localized(Text text, string term, System.Action onLocalization)
		{
			// MainTranslation is static and shared, so the callback has to run between this
			// assignment and the read below. It sees the raw translation, and whatever it leaves
			// there is what the text shows.
			Localize.MainTranslation = LocalizationManager.GetTermTranslation(term);
			onLocalization();
			text.text = Localize.MainTranslation;
		}

		static CardBuildScreen CardBuildScreen(Transform parent)
		{
			CardBuildScreen screen = Add<CardBuildScreen>("CardBuildScreen", parent);
			screen.panel = Panel("CardBuildPanel", screen.transform);
			// Edit turns the slots' edit mode on and Confirm turns it off; both sit on the panel
			// rather than on a slot.
			screen.editButton = Btn("CardBuildEditButton", screen.panel.transform).gameObject;
			screen.editButton.GetComponent<Button>().onClick.AddListener(screen.EnableEditSlots);
			screen.confirmButton = Btn("CardBuildConfirmButton", screen.panel.transform).gameObject;
			screen.confirmButton.GetComponent<Button>().onClick.AddListener(screen.DisableEditSlots);

			// There is one slot per entry, so five slots in all, and slot i opens at player level
			// unlockLevels[i]: slots 0 and 1 open at level 1, slot 2 at 3, and slot 4 at 8.
			int[] unlockLevels = { 1, 1, 3, 5, 8 };
			screen.slots = new CardBuildSlot[unlockLevels.Length];
			for (int i = 0; i < unlockLevels.Length; i++)
			{
				CardBuildSlot slot = Add<CardBuildSlot>("CardBuildSlot" + i, screen.panel.transform);
				Transform t = slot.transform;
				slot.playerLvlToUnlock = unlockLevels[i];
				// Only the first slot cannot be emptied; every later slot can.
				slot.canBeRemoved = i > 0;
				slot.button = slot.gameObject.AddComponent<Button>();
				slot.button.onClick.AddListener(slot.AddCardTapped);
				// Locked and Unlocked are siblings under the slot, Empty and Filled sit under
				// Unlocked, and the card holder sits under Filled, so a placed card is visible
				// only while both Filled and Unlocked are active.
				slot.lockedGO = Obj("CardBuildSlot" + i + "Locked", t);
				Localized(Txt("CardBuildSlot" + i + "LockedText", slot.lockedGO.transform), "MM_CardBuild/SlotLocked", slot.OnLocalization);
				slot.unlockedGO = Obj("CardBuildSlot" + i + "Unlocked", t);
				slot.emptyGO = Obj("CardBuildSlot" + i + "Empty", slot.unlockedGO.transform);
				slot.filledGO = Obj("CardBuildSlot" + i + "Filled", slot.unlockedGO.transform);
				slot.cardHolder = Obj("CardBuildSlot" + i + "Card", slot.filledGO.transform).transform;
				// Edit and Remove hang directly under the slot, outside Unlocked, so they do not
				// follow its active state.
				Button edit = Btn("CardBuildSlot" + i + "Edit", t);
				edit.onClick.AddListener(slot.EditCardTapped);
				slot.editSlotGO = edit.gameObject;
				Button remove = Btn("CardBuildSlot" + i + "Remove", t);
				remove.onClick.AddListener(slot.RemoveCardTapped);
				slot.removeCardGO = remove.gameObject;
				// Called last, once editSlotGO and removeCardGO are assigned.
				slot.HideEdit();
				screen.slots[i] = slot;
			}
			return screen;
		}

		static void DisenchantmentChamber(Transform parent)
		{
			DisenchantmentChamber chamber = Add<DisenchantmentChamber>("DisenchantmentChamber", parent);
			chamber.panel = Panel("DisenchantmentPanel", chamber.transform);
			Transform p = chamber.panel.transform;
			chamber.dustAmountText = Txt("DisenchantmentDust", p);
			chamber.cardsCountText = Txt("DisenchantmentCount", p);
			// The chamber holds a single slot made of an empty marker and a card holder.
			chamber.slot = Add<DisenchantmentSlot>("DisenchantmentSlot", p);
			chamber.slot.emptyGO = Obj("DisenchantmentSlotEmpty", chamber.slot.transform);
			chamber.slot.cardHolder = Obj("DisenchantmentSlotCard", chamber.slot.transform).transform;
			chamber.disenchantmentParticles = Add<ParticleSystem>("DisenchantmentParticles", p);
			chamber.moreCardsButton = Btn("DisenchantmentMore", p);
			chamber.moreCardsButton.onClick.AddListener(chamber.MoreCardsTapped);
			chamber.lessCardsButton = Btn("DisenchantmentLess", p);
			chamber.lessCardsButton.onClick.AddListener(chamber.LessCardsTapped);
			// Choose and Disenchant are not kept in fields; only their listeners reach the
			// chamber.
			Btn("DisenchantmentChoose", p).onClick.AddListener(chamber.ChooseCardTapped);
			Btn("DisenchantmentDisenchant", p).onClick.AddListener(chamber.DisenchantTapped);
		}

		static DailyQuestsScreen DailyQuestsScreen(Transform parent)
		{
			DailyQuestsScreen screen = Add<DailyQuestsScreen>("DailyQuestsScreen", parent);
			screen.panel = Panel("DailyQuestsPanel", screen.transform);
			screen.shredsExchangeAmount = 10;
			// Both quests count the same stat. Quest i needs goals[i] defeats and pays 2 + 3i
			// shreds and 1000 + 2000i XP, so quest 0 pays 2 shreds and 1000 XP for 3 defeats, and
			// quest 1 pays 5 shreds and 3000 XP for 10.
			int[] goals = { 3, 10 };
			screen.quests = new DailyQuest[goals.Length];
			for (int i = 0; i < goals.Length; i++)
			{
				DailyQuest quest = Add<DailyQuest>("DailyQuest" + i, screen.panel.transform);
				Transform t = quest.transform;
				quest.dailyGoal = goals[i];
				quest.rewardShreds = 2 + 3 * i;
				quest.rewardXP = 1000 + 2000 * i;
				quest.stat = quest.gameObject.AddComponent<RuntimeStat>();
				quest.stat.statName = "gangsDefeated";
				Localized(Txt("DailyQuest" + i + "Goal", t), "MM_DailyQuests/DefeatGangs", quest.OnLocalization);
				quest.rewardShredsText = Txt("DailyQuest" + i + "Shreds", t);
				quest.rewardXPText = Txt("DailyQuest" + i + "XP", t);
				// Incomplete holds the progress text. Complete is passed false and holds both the
				// Claim button and the Claimed object, which is also passed false.
				quest.incompleteGO = Obj("DailyQuest" + i + "Incomplete", t);
				quest.progressText = Txt("DailyQuest" + i + "Progress", quest.incompleteGO.transform);
				quest.completeGO = Obj("DailyQuest" + i + "Complete", t, false);
				quest.unclaimedGO = Btn("DailyQuest" + i + "Claim", quest.completeGO.transform).gameObject;
				quest.unclaimedGO.GetComponent<Button>().onClick.AddListener(quest.ClaimTapped);
				quest.claimedGO = Obj("DailyQuest" + i + "Claimed", quest.completeGO.transform, false);
				screen.quests[i] = quest;
			}
			return screen;
		}
	}
}
