using UnityEngine;

/// <summary>
/// Boot scene: holds the token set (the token draws).
/// </summary>
public class TokenFactory : MonoBehaviour
{
    public static TokenFactory Instance { get; private set; }

    public TokenSetUtil tokenSet;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
