/*
 * Runs the Dark Portal hub. It shows Dark Essence progress toward a forge, starts normal or paid
 * rich-herd battles, forges a summoned card and sells Dark Essence for gems. Refresh recomputes
 * the bar, both button states, the price text and the summonable names from stored player data,
 * and is called on Show and after each state change. Gem payments go through
 * Currency.Gems.SubtractCurrency with a callback, and only a paid result changes stored data.
 * Battles start by filling BattleTransporter and loading the Battle scene; the rewards screen
 * later reads its IsRichHerd flag.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using BrivaVia;
using static BrivaVia.Skorepina;
using I2.Loc;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class DarkPortalScreen : MonoBehaviour {
    #region Variables：Public

    public GameObject panel;
    public EnergyBar progressBar;

    public Button forgeButton;
    public Button fightRichHerdButton;
    public Text richHerdPriceText;
    public Text summonCardNameText;

    #endregion

    #region Methods：Public

    public void Show() {
        Refresh();
        panel.SetActive(true);
    }

    public void Hide() {
        panel.SetActive(false);
    }

    #endregion

    #region Methods：Private

    private void Refresh() {
        // The bar spans 0 to the forge threshold. Forge is enabled only once stored essence
        // reaches that threshold, and rich herd only when gems cover its price.
        progressBar.valueMin = 0;
        progressBar.valueMax = PlayFabMaster.Instance.DarkEssencesForForge;
        progressBar.valueCurrent = PlayFabMaster.Instance.DarkEssences;
        forgeButton.interactable = PlayFabMaster.Instance.DarkEssences >= PlayFabMaster.Instance.DarkEssencesForForge;

        fightRichHerdButton.interactable = Currency.Gems.Amount >= PlayFabMaster.Instance.GetFindRichHordePrice();
        richHerdPriceText.text = Utils.GetFormatedAmount(PlayFabMaster.Instance.GetFindRichHordePrice());

        summonCardNameText.text = GetSummonableCardNames();
    }

    #endregion

    #region Handlers

    public void FightHerdTapped() {
        FightHerd(false);
    }

    public void FightRichHerdTapped() {
        // Gems are checked again on tap. The button is disabled before paying, so further taps are
        // ignored until the callback runs.
        if (Currency.Gems.Amount >= PlayFabMaster.Instance.GetFindRichHordePrice()) {
            fightRichHerdButton.interactable = false;
            AudioMaster.Instance.PlayCashManipulation();

            Currency.Gems.SubtractCurrency(PlayFabMaster.Instance.GetFindRichHordePrice(), RichHerdPaid);
        }
    }
    /// <summary>
    /// A refused payment calls Refresh to restore the button from current gems. A paid one counts
    /// one more rich horde found and then starts the rich battle.
    /// </summary>
    private void RichHerdPaid(bool paid) {
        if (paid) {
            Analytics.CustomEvent(
                "DarkPortal.RichHerd",
                new Dictionary<string, object> {
                    { "GemsPrice", PlayFabMaster.Instance.GetFindRichHordePrice() }
                }
            );

            PlayFabMaster.Instance.UpdateRichHordeFound(PlayFabMaster.Instance.RichHordeFound + 1);
            FightHerd(true);
        }
        else {
            Refresh();
        }
    }

    /// <summary>
    /// Resets stored essence and rich hordes found to zero before summoning, then Refresh redraws
    /// the bar and buttons from the reset values.
    /// </summary>
    public void ForgeTapped() {
        forgeButton.interactable = false;
        PlayFabMaster.Instance.UpdateDarkEssences(0);
        PlayFabMaster.Instance.UpdateRichHordeFound(0);
        Refresh();
        SummonCard();
    }

    /// <summary>
    /// The purchase only runs after the player confirms the localized prompt.
    /// </summary>
    public void BuyDarkEssenceTapped() {
        ImmortalUI.Instance.confirmationScreen.Show(
            ScriptLocalization.SP_DarkPortal.ReallyBuyDarkEssence,
            BuyDarkEssenceConfirmed,
            null
        );
    }

    #endregion

    #region Methods: Private
    /// <summary>
    /// BattleTransporter is cleared before it is filled, so no earlier field carries into this
    /// battle. PlayerBuild is a new List copy of the current card build.
    /// </summary>
    private void FightHerd(bool isRich) {
        Analytics.CustomEvent(
            "BattleStarted",
            new Dictionary<string, object> {
                { "BattleType", "DarkPortal" },
                { "PlayerLevel", PlayFabMaster.Instance.PlayerLevel }
            }
        );

        BattleTransporter.Instance.Clear();
        BattleTransporter.Instance.EnemyBuild = HerdAlgorithm.CreateHerd();
        BattleTransporter.Instance.ReturnSceneName = "SinglePlayer";
        BattleTransporter.Instance.ReturnToDarkPortal = true;
        BattleTransporter.Instance.PlayerBuild = new List<CardDefinition>(PlayerCards.Instance.CardBuild);
        BattleTransporter.Instance.AllowLastStand = true;
        BattleTransporter.Instance.IsRichHerd = isRich;
        // The scene load comes last, after every transporter field has been set.
        SceneManager.LoadScene("Battle");
    }

    private void SummonCard() {
        Google2u.CardsRow cardRow = Google2u.Cards.Instance.GetRow(GetRandomDarkPortalSummonCard());
        CardDefinition card = CardDefinition.FromData(cardRow._Type, cardRow._Lvl, null);
        PlayerCards.Instance.AddCardToDeck(card, true);
        ImmortalUI.Instance.rewardPanel.ShowCard(card);
        WorldLoggerDWL.Instance.Log_CardGotFromDarkPortal(card);
    }

    /// <summary>
    /// Each enabled card gets weight 1, so all enabled cards are weighted equally. The three flags
    /// are the same ones GetSummonableCardNames reads.
    /// </summary>
    private Google2u.Cards.rowIds GetRandomDarkPortalSummonCard() {
        var reward = new WeightedRandom<Google2u.Cards.rowIds>();

        if (PlayFabMaster.Instance.DarkPortalPaladinEnabled)
            reward.AddWeight(Google2u.Cards.rowIds.PALADIN_0, 1);
        if (PlayFabMaster.Instance.DarkPortalOsirisEnabled)
            reward.AddWeight(Google2u.Cards.rowIds.OSIRIS_0, 1);
        if (PlayFabMaster.Instance.DarkPortalBlobEnabled)
            reward.AddWeight(Google2u.Cards.rowIds.BLOB_0, 1);

        return reward.Next();
    }

    /// <summary>
    /// Joins the enabled names with ", ": Paladin and Blob enabled gives "Paladin, Blob", and none
    /// enabled gives an empty string.
    /// </summary>
    private string GetSummonableCardNames() {
        List<string> enabledCardNames = new List<string>();

        if (PlayFabMaster.Instance.DarkPortalPaladinEnabled)
            enabledCardNames.Add("Paladin");
        if (PlayFabMaster.Instance.DarkPortalOsirisEnabled)
            enabledCardNames.Add("Osiris");
        if (PlayFabMaster.Instance.DarkPortalBlobEnabled)
            enabledCardNames.Add("Blob");

        string result = String.Empty;
        bool first = true;
        foreach (string name in enabledCardNames) {
            if (first) {
                result = name;
            }
            else {
                result += ", " + name;
            }

            first = false;
        }

        return result;
    }

    /// <summary>
    /// A fixed price of 1000 gems buys 1000 essence. With too few gems, only a hit sound plays and
    /// nothing is charged.
    /// </summary>
    private void BuyDarkEssenceConfirmed() {
        if (Currency.Gems.Amount >= 1000) {
            Currency.Gems.SubtractCurrency(1000, DarkEssencePaid);
            AudioMaster.Instance.PlayCashManipulation();
        }
        else {
            AudioMaster.Instance.PlayBattleHit();
        }
    }

    /// <summary>
    /// Added essence is not cut to the forge threshold here, unlike the battle reward, and Refresh
    /// updates the bar and forge button afterward.
    /// </summary>
    private void DarkEssencePaid(bool paid) {
        if (paid) {
            Analytics.CustomEvent(
                "DarkPortal.DarkEssenceBought",
                new Dictionary<string, object> {
                    { "GemsSpent", 1000 }
                }
            );

            PlayFabMaster.Instance.UpdateDarkEssences(PlayFabMaster.Instance.DarkEssences + 1000);
            ImmortalUI.Instance.rewardPanel.ShowDarkEssence(1000);
            Refresh();
        }
    }

    #endregion
}
