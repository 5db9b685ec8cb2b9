using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BrivaVia;

/// <summary>
/// ImmortalUI's panel that tells what was granted. Grants made while it is open are listed one
/// under another (a won bounty hunt grants several in a row); Hide closes it.
/// </summary>
public class RewardPanel : MonoBehaviour
{
    public GameObject panel;
    public Text rewardText;

    private readonly List<string> lines = new List<string>();

    public void ShowCurrency(CurrencyManager.CURRENCY_TYPE type, int amount)
    {
        Show("+" + amount + " " + type);
    }

    public void ShowXP(int amount)
    {
        Show("+" + amount + " XP");
    }

    public void ShowDarkEssence(int amount)
    {
        Show("+" + amount + " Dark Essence");
    }

    public void ShowCard(CardDefinition card)
    {
        Show("Card: " + CardPreview.Title(card));
    }

    public void ShowToken(TokenDefinition token)
    {
        Show("Token: " + token.Type + " (level " + token.Lvl + ")");
    }

    public void Hide()
    {
        panel.SetActive(false);
    }

    private void Show(string line)
    {
        if (!panel.activeSelf)
            lines.Clear();
        lines.Add(line);
        rewardText.text = string.Join("\n", lines);
        panel.SetActive(true);
        Debug.Log("RewardPanel - " + line);
    }
}
