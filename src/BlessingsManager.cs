using UnityEngine;

public class BlessingsManager : MonoBehaviour
{
	public static BlessingsManager Instance { get; private set; }

	// No blessing in the game changes the bounty hunter's entry price, so it stays unscaled.
	public float Blessing_BHEntryMult { get { return 1f; } }

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
