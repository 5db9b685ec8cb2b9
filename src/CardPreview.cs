using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

/// <summary>
/// A card shown outside battle (a build slot, a selection): its name and level.
/// </summary>
public class CardPreview : MonoBehaviour
{
    public Text nameText;

    public void Show(CardDefinition cd)
    {
        nameText.text = Title(cd);
    }

    // The card's name and level, as previews and the reward panel show it.
    public static string Title(CardDefinition cd)
    {
        return ScriptLocalization.Get(string.Format("Cards/{0}_{1}_Name", cd.Type, cd.Lvl)) + " (level " + cd.Lvl + ")";
    }
}
