using UnityEngine;
using UnityEngine.UI;
using BrivaVia;

public class TicketShredsLabel : MonoBehaviour
{
    public Text label;

    void Start()
    {
        // Subscribed before the first Refresh so later changes keep the label current.
        Lantelin.Currency.TicketShreds.CurrencyChanged += Refresh;
        Refresh();
    }

    void OnDestroy()
    {
        if (Lantelin.Currency != null && Lantelin.Currency.TicketShreds != null)
        {
            Lantelin.Currency.TicketShreds.CurrencyChanged -= Refresh;
        }
    }

    private void Refresh()
    {
        // Shows pieces held against the exchange amount, e.g. "3/10".
        label.text = Lantelin.Currency.TicketShreds.Amount + "/" + MMManager.Instance.Gui.dailyQuestsScreen.shredsExchangeAmount;
    }
}
