using UnityEngine;

/// <summary>
/// The soldier that a zombie creates: it stands in front of its zombie for the fight and plays how
/// the fight ends.
/// </summary>
public class FighterManager : MonoBehaviour
{
    /// <summary>
    /// Where the soldier stands, from its zombie.
    /// </summary>
    public Vector3 fightOffset = new Vector3(0f, 0f, -2f);

    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void PreFightSetup(Transform opponent)
    {
        transform.position = opponent.position + fightOffset;
        gameObject.SetActive(true);
        AnimatorHelper.SetIdleTrigger(anim);
    }

    public void Fight()
    {
        AnimatorHelper.SetFightTrigger(anim);
    }

    public void WonFight()
    {
        AnimatorHelper.SetIdleTrigger(anim);
    }

    public void LostFight()
    {
        AnimatorHelper.SetDieTrigger(anim);
    }
}
