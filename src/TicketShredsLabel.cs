/*
 * Keeps a label showing ticket shreds held over the exchange amount, for example "3/10". It
 * refreshes on Start and on each ticket shreds change until destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using BrivaVia;

public class TicketShredsLabel : MonoBehaviour
{
    public Text label;

    void Start()
    {
        Skorepina.Currency.TicketShreds.CurrencyChanged += Refresh;
        Refresh();
    }

    void OnDestroy()
    {
        if (Skorepina.Currency != null && Skorepina.Currency.TicketShreds != null)
        {
            Skorepina.Currency.TicketShreds.CurrencyChanged -= Refresh;
        }
    }

    private void Refresh()
    {
        label.text = Skorepina.Currency.TicketShreds.Amount + "/" + MMManager.Instance.Gui.dailyQuestsScreen.shredsExchangeAmount;
    }
}
