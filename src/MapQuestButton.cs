/*
 * Shows one campaign quest on the map. A caller sets the number, the current and opened flags and
 * the star counts through the properties, then calls Refresh to push them into the text, rim
 * colour and button state. The setters don't redraw anything, so a change shows only after the
 * next Refresh.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MapQuestButton : MonoBehaviour
{
    [Header("UI")]
    public Text questNumberText;

    public Button button;
    
    public Text starsText;

    public Image rim;

    public Color currentQuestColor = Color.green;

    private int questNumber;
    private bool currentQuest;
    private bool opened;
    private int stars;
    private int allStars;

    public int QuestNumber
    {
        get { return questNumber; }
        set { questNumber = value; }
    }

    public bool CurrentQuest
    {
        get { return currentQuest; }
        set { currentQuest = value; }
    }

    public bool Opened
    {
        get { return opened; }
        set
        {
            opened = value;
        }
    }

    public int Stars
    {
        get { return stars; }
        set { stars = value; }
    }

    public int AllStars
    {
        get { return allStars; }
        set { allStars = value; }
    }

    public void Refresh()
    {
        questNumberText.text = string.Empty + QuestNumber;
        rim.color = CurrentQuest ? currentQuestColor : Color.white;
        button.interactable = Opened;

        starsText.text = Stars + "/" + AllStars;

        // Each Refresh tilts the button by a new random angle of -3 to 3 degrees, so repeated
        // refreshes change its tilt.
        transform.localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-3f, 3f));
    }

    public void Tapped()
    {
        // This guard applies on its own, apart from the interactable state that Refresh set.
        if (Opened)
        {
            // One is subtracted before the call, so quest 1 opens screen index 0.
            SinglePlayerManager.Instance.Gui.ShowCampaignQuestScreen(questNumber - 1);
        }
    }
}
