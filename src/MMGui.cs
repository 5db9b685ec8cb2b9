using UnityEngine;

public class MMGui : MonoBehaviour
{
    public DailyQuestsScreen dailyQuestsScreen;
    public CardBuildScreen cardBuildScreen;
}
