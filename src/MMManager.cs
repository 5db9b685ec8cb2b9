using UnityEngine;

/// <summary>
/// The main menu scene's manager; its GUI holds the menu screens.
/// </summary>
public class MMManager : MonoBehaviour
{
    public static MMManager Instance { get; private set; }

    public MMGui Gui { get; set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
