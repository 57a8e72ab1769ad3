/*
 * Extension methods on a Unity Animator that fire a character pose or action by method instead of
 * by parameter name. Each trigger method sets one named trigger, and SetSpeedFloat writes the
 * speed float. The strings have to match the parameters on the animator controller in use.
 */
using UnityEngine;

public static class AnimatorHelper
{
    public static void SetSittingOnGroundTrigger(this Animator anim)
    {
        anim.SetTrigger("Sit_t");
    }
    public static void SetWipeMouthTrigger(this Animator anim)
    {
        anim.SetTrigger("Wipe_t");
    }
    public static void SetCheckTimeTrigger(this Animator anim)
    {
        anim.SetTrigger("Time_t");
    }
    public static void SetWaveTrigger(this Animator anim)
    {
        anim.SetTrigger("Wave_t");
    }
    public static void SetLeaningAgainstWallTrigger(this Animator anim)
    {
        anim.SetTrigger("Wall_t");
    }
    public static void SetSmokingTrigger(this Animator anim)
    {
        anim.SetTrigger("Smoke_t");
    }
    public static void SetSexyDanceTrigger(this Animator anim)
    {
        anim.SetTrigger("Dance_t");
    }
    public static void SetFightTrigger(this Animator anim)
    {
        anim.SetTrigger("Fight_t");
    }
    public static void SetDieTrigger(this Animator anim)
    {
        anim.SetTrigger("Die_t");
    }
    public static void SetCrossedArmsTrigger(this Animator anim)
    {
        anim.SetTrigger("CrossedArms_t");
    }
    public static void SetHandsOnHipsTrigger(this Animator anim)
    {
        anim.SetTrigger("HansOnHips_t");
    }
    public static void SetIdleTrigger(this Animator anim)
    {
        anim.SetTrigger("Idle_t");
    }
    /// <summary>
    /// Sets a float rather than a trigger, so the value stays until the next call instead of being
    /// consumed by a transition.
    /// </summary>
    public static void SetSpeedFloat(this Animator anim, float value)
    {
        anim.SetFloat("Speed_f", value);
    }
}
