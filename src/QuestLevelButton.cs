/*
 * Shows one level of a quest. Properties hold its numbers, flags and stars, and Refresh writes
 * them to the text, rim, button and star display. A tap does no work itself: it is passed through
 * TappedEvent with this button, so the listener decides what happens.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class QuestLevelButton : MonoBehaviour
{
    [Header("UI")]
    public Text levelNumberText;

    public Image rim;  
    public LevelStars levelStars;
    public Button button;
    public LevelEnemyDeck enemyDeck;

    public Color currentLevelColor = Color.green;

    private int questNumber;
    private int levelNumber;
    private bool opened;
    private int stars;
    private bool currentLevel;

    /// <summary>
    /// Raised only for opened buttons; with no subscriber a tap is simply ignored.
    /// </summary>
    public event Action<QuestLevelButton> TappedEvent;

    public int QuestNumber
    {
        get { return questNumber; }
        set { questNumber = value; }
    }

    public int LevelNumber
    {
        get { return levelNumber; }
        set { levelNumber = value; }
    }

    public bool Opened
    {
        get { return opened; }
        set { opened = value; }
    }

    public int Stars {
        get { return stars; }
        set { stars = value; }
    }

    public bool CurrentLevel
    {
        get { return currentLevel; }
        set { currentLevel = value; }
    }

    public void Refresh()
    {
        levelNumberText.text = string.Empty + LevelNumber;
        rim.color = CurrentLevel ? currentLevelColor : Color.white;
        button.interactable = Opened;

		levelStars.ShowStars(Stars);

        // Each Refresh tilts the button by a new random angle of -3 to 3 degrees around Z.
        transform.localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(-3f, 3f));
    }

    public void Tapped()
    {
        // The null check matters because invoking an event with no subscribers throws
        // NullReferenceException.
        if (Opened && TappedEvent != null)
            TappedEvent(this);
    }
}
