using BrivaVia;

// A chest's reward: an amount of one currency, granted and shown on the reward panel.
public class CurrencyStarChestReward : AbstractStarChestReward {
    public CurrencyManager.CURRENCY_TYPE currency;
    public int amount;

    public override void ApplyReward(bool root = true) {
        CurrencyManager c = Skorepina.Currency;
        var items = new[] { c.Gold, c.Gems, c.Food, c.Dust, c.TicketShreds };
        items[(int)currency].Amount += amount;
        ImmortalUI.Instance.rewardPanel.ShowCurrency(currency, amount);
    }
}
