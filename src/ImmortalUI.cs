using UnityEngine;

/// <summary>
/// The panels that live through every scene; each part fills its own panel field.
/// </summary>
public class ImmortalUI : MonoBehaviour
{
	public static ImmortalUI Instance { get; private set; }

	public InfoPanel infoPanel;
	public RewardPanel rewardPanel;
	public ConnectionSoftPanel connectionSoftPanel;
	public CardSelectionScreen cardSelectionScreen;
	public ConfirmationScreen confirmationScreen;
	public CardDescriptionScreen cardDescriptionScreen;

	private void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
