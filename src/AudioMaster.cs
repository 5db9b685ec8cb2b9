/*
 * Gives global access to one sound player through Instance, which each Awake overwrites, so the
 * last one to wake wins. DontDestroyOnLoad keeps it alive across scene loads, so battle code can
 * still reach it. Every Play method uses PlayOneShot on the one source, so sounds overlap instead
 * of cutting each other off.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects; lives in the boot scene.
/// </summary>
public class AudioMaster : MonoBehaviour
{
    public static AudioMaster Instance { get; private set; }

    public AudioSource source;
    public AudioClip abilityHitClip;
    public AudioClip abilityConsumeClip;
    public AudioClip cashManipulationClip;
    public AudioClip battleHitClip;
    public AudioClip breakTauntClip;
    public AudioClip battleDeathClip;
    public AudioClip battleRebirthClip;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void PlayAbility_Hit() { source.PlayOneShot(abilityHitClip); }
    public void PlayAbility_Consume() { source.PlayOneShot(abilityConsumeClip); }
    public void PlayCashManipulation() { source.PlayOneShot(cashManipulationClip); }
    public void PlayBattleHit() { source.PlayOneShot(battleHitClip); }
    public void PlayBreakTaunt() { source.PlayOneShot(breakTauntClip); }
    public void PlayBattleDeath() { source.PlayOneShot(battleDeathClip); }
    public void PlayBattleRebirth() { source.PlayOneShot(battleRebirthClip); }
}
