using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// Builds the multiplayer GUI in code: a main screen with arena and raids buttons, an arena
		/// screen with entry labels, a raids screen with a raided log and a market, and a raiding
		/// world screen. Every screen is parented to the GUI object, and its parts are stored in
		/// fields of the GUI or of the screen.
		/// </summary>
		static partial void MultiPlayer_MP()
		{
			MultiPlayerGUI gui = Add<MultiPlayerGUI>("MultiPlayerGUI");
			Transform g = gui.transform;

			gui.mainScreen = Add<MainScreen_MultiPlayer>("MainScreen_MultiPlayer", g);
			gui.mainScreen.panel = Obj("MPMainPanel", gui.mainScreen.transform);
			Transform main = gui.mainScreen.panel.transform;
			// Only the arena and raids buttons get listeners here; the fight, retaliation,
			// enter-raid and searching-attack buttons get none.
			gui.arenaButton = MenuBtn("ArenaButton", main);
			gui.arenaClosedGO = Obj("ArenaClosed", main, false);
			gui.raidsButton = MenuBtn("RaidsButton", main);
			gui.raidsClosedGO = Obj("RaidsClosed", main, false);
			// GetComponent finds the Button that MenuBtn added.
			gui.arenaButton.GetComponent<Button>().onClick.AddListener(gui.ShowArena);
			gui.raidsButton.GetComponent<Button>().onClick.AddListener(gui.ShowRaidsScreen);

			gui.arenaScreen = Add<ArenaScreen>("ArenaScreen", g);
			gui.arenaScreen.panel = Panel("ArenaPanel", gui.arenaScreen.transform);
			Transform arena = gui.arenaScreen.panel.transform;
			gui.arenaFightButton = MenuBtn("ArenaFightButton", arena);
			Add<ArenaEntriesLabel>("ArenaEntriesLabel", arena).label = Txt("ArenaEntriesText", arena);
			Add<ArenaEntriesGemsLabel>("ArenaEntriesGemsLabel", arena).label = Txt("ArenaEntriesGemsText", arena);

			RaidsScreen raids = Add<RaidsScreen>("RaidsScreen", g);
			gui.raidsScreen = raids;
			raids.panel = Panel("RaidsPanel", raids.transform);
			Transform r = raids.panel.transform;
			gui.retaliationButton = MenuBtn("RetaliationButton", r);
			gui.enterRaidButton = MenuBtn("EnterRaidButton", r);
			raids.raidedLog = Add<RaidedLog>("RaidedLog", r);
			raids.raidedLog.panel = Panel("RaidedLogPanel", raids.raidedLog.transform);
			raids.raidedLog.logText = Txt("RaidedLogText", raids.raidedLog.panel.transform);
			RaidsMarket(r);

			gui.raidingWorldScreen = Add<RaidingWorldScreen>("RaidingWorldScreen", g);
			gui.raidingWorldScreen.panel = Panel("RaidingWorldPanel", gui.raidingWorldScreen.transform);
			gui.searchingAttackButton = MenuBtn("SearchingAttackButton", gui.raidingWorldScreen.panel.transform);
		}

		/// <summary>
		/// Creates a MenuButton and adds a Button on the same object, so callers can reach it with
		/// GetComponent&lt;Button&gt;().
		/// </summary>
		static MenuButton MenuBtn(string name, Transform parent)
		{
			MenuButton menuButton = Add<MenuButton>(name, parent);
			menuButton.gameObject.AddComponent<Button>();
			return menuButton;
		}

		static void RaidsMarket(Transform parent)
		{
			RaidsMarket market = Add<RaidsMarket>("RaidsMarket", parent);
			market.panel = Panel("RaidsMarketPanel", market.transform);
			GameObject window = Panel("RaidsMarketWindow", market.panel.transform);
			// The tween sits on the panel but animates the inner window object.
			market.showTween = market.panel.AddComponent<EasyTween>();
			market.showTween.rectTransform = window;
			Button close = Btn("RaidsMarketClose", window.transform);
			// Listeners run in the order they were added: the tween animation first, then Hide.
			close.onClick.AddListener(market.showTween.OpenCloseObjectAnimation);
			close.onClick.AddListener(market.Hide);
			// There are three items, each with an id equal to its index (0 to 2); their buy
			// buttons get no listener here.
			market.items = new RaidsMarketItem[3];
			for (int i = 0; i < market.items.Length; i++)
			{
				RaidsMarketItem item = Add<RaidsMarketItem>("RaidsMarketItem" + i, window.transform);
				item.id = i;
				item.soldOutGO = Obj("RaidsMarketItem" + i + "SoldOut", item.transform, false);
				item.buyButton = item.gameObject.AddComponent<Button>();
				market.items[i] = item;
			}
		}
	}
}
