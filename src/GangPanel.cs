using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// The gang found by the bounty hunter and what beating it grants; the fight tap starts the battle.
public class GangPanel : MonoBehaviour
{
	public GameObject panel;
	public Text gangText;
	public Text rewardText;

	List<CardDefinition> gang;
	GangReward reward;

	public void Show(List<CardDefinition> gang, GangReward reward)
	{
		this.gang = gang;
		this.reward = reward;
		gangText.text = string.Join(", ", gang.ConvertAll(card => card.Type + " " + card.Lvl).ToArray());
		rewardText.text = "Gold " + reward.Gold + ", Gems " + reward.Gems + ", Dust " + reward.Dust + ", XP " + reward.XP + ", Tokens " + reward.Tokens
			+ ", Cards " + reward.CardRare + "/" + reward.CardEpic + "/" + reward.CardLegendary;
		panel.SetActive(true);
	}

	public void FightTapped()
	{
		panel.SetActive(false);

		BattleTransporter transporter = BattleTransporter.Instance;
		transporter.Clear();
		transporter.EnemyBuild = gang;
		transporter.PlayerBuild = new List<CardDefinition>(PlayerCards.Instance.CardBuild);
		transporter.RewardGold = reward.Gold;
		transporter.RewardGems = reward.Gems;
		transporter.RewardDust = reward.Dust;
		transporter.RewardXP = reward.XP;
		transporter.RewardTokens = reward.Tokens;
		transporter.RewardCardRare = reward.CardRare;
		transporter.RewardCardEpic = reward.CardEpic;
		transporter.RewardCardLegendary = reward.CardLegendary;
		transporter.ReturnSceneName = "SinglePlayer";
		SceneManager.LoadScene("Battle");
	}
}
