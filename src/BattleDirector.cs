using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the fight turn by turn until one side has no card left.
/// </summary>
public class BattleDirector : MonoBehaviour
{
    public BattleObserver battleObserver;
    public BattleManipulator battleManipulator;
    public float turnPause = 0.5f;

    public void StartBattle()
    {
        StartCoroutine(Fight());
    }

    private IEnumerator Fight()
    {
        int turn = 0;
        while (!IsOver())
        {
            Debug.Log("Battle - turn " + ++turn);
            // Highest initiative first; ties keep the slot order, player side before opponent.
            List<BattleCard> order = AllCards().OrderByDescending(c => (int)c.Initiative).ToList();
            foreach (BattleCard card in order)
            {
                // A card killed or reborn earlier in the turn is destroyed or no longer in its slot.
                if (card == null || card.Slot.BattleCard != card)
                    continue;
                // The opponent activates its ability as soon as it is ready; the player taps it.
                if (card.Slot.side == BattleCardSlot.SIDE.OPPONENT)
                    card.AbilityTapped();
                yield return StartCoroutine(card.Attack());
                if (card.IsAbilityApplicable())
                    card.ApplyAbility();
                if (IsOver())
                    break;
            }
            foreach (BattleCard card in AllCards())
            {
                card.NextTurnAbility();
            }
            yield return new WaitForSeconds(turnPause);
        }
        EndBattle();
    }

    private List<BattleCard> AllCards()
    {
        List<BattleCard> cards = battleObserver.GetAllBattleCards(PLAYER_SIDE.PLAYER);
        cards.AddRange(battleObserver.GetAllBattleCards(PLAYER_SIDE.OPPONENT));
        return cards;
    }

    private bool IsOver()
    {
        return battleObserver.GetAllBattleCards(PLAYER_SIDE.PLAYER).Count == 0
            || battleObserver.GetAllBattleCards(PLAYER_SIDE.OPPONENT).Count == 0;
    }

    private void EndBattle()
    {
        bool won = battleObserver.GetAllBattleCards(PLAYER_SIDE.PLAYER).Count > 0;
        Debug.Log("Battle - " + (won ? "won" : "lost"));
        BattleTransporter.Instance.BattleFoughtCurrently = true;
        BattleTransporter.Instance.BattleWon = won;
        SceneManager.LoadScene(BattleTransporter.Instance.ReturnSceneName);
    }
}
