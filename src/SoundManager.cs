/*
 * Plays the game's sound effects, one method per event, all through the single source
 * mEffectSource.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
    /// <summary>
    /// Every effect shares this source; PlayOneShot layers clips on it, so a new effect does not
    /// cut off one that is still playing.
    /// </summary>
    public AudioSource mEffectSource;

    /// <summary>
    /// The clips are set in the inspector, and each Effect_ method below plays exactly one of them.
    /// </summary>
    public AudioClip mDestroy_EnemyFlight_Clip;
    public AudioClip mSkill_HPHeal_Clip;
    public AudioClip mSkill_Laser_Clip;
    public AudioClip mSkill_Summon_Clip;
    public AudioClip mSkill_Shield_Clip;
    public AudioClip mSkill_Dash_Clip;
    public AudioClip mSkill_Bomb_Clip;
    public AudioClip mSkill_UP_Clip;
    public AudioClip mButton_Clip;

    public void Effect_Destroy_EnemyFlight() { mEffectSource.PlayOneShot(mDestroy_EnemyFlight_Clip); }
    public void Effect_Skill_HPHeal() { mEffectSource.PlayOneShot(mSkill_HPHeal_Clip); }
    public void Effect_Skill_Laser() { mEffectSource.PlayOneShot(mSkill_Laser_Clip); }
    public void Effect_Skill_Summon() { mEffectSource.PlayOneShot(mSkill_Summon_Clip); }
    public void Effect_Skill_Shield() { mEffectSource.PlayOneShot(mSkill_Shield_Clip); }
    public void Effect_Skill_Dash() { mEffectSource.PlayOneShot(mSkill_Dash_Clip); }
    public void Effect_Skill_Bomb() { mEffectSource.PlayOneShot(mSkill_Bomb_Clip); }
    public void Effect_Skill_UP() { mEffectSource.PlayOneShot(mSkill_UP_Clip); }
    public void Effect_Button() { mEffectSource.PlayOneShot(mButton_Clip); }
}
