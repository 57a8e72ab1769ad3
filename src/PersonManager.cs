/*
 * Plays one-off gestures on the character's Animator by firing the AnimatorHelper trigger that
 * matches animationType. When the object is enabled, it can fire the trigger once straight away if
 * changeIdleAnim is set. It can also repeat the trigger every animationTimeInterval seconds if
 * animatePerson is set. Disabling the object cancels the repeat.
 */
using UnityEngine;

public class PersonManager : MonoBehaviour 
{
    public enum AnimationType
    {
        SittingOnGround,
        WipeMouth,
        CheckTime,
        Wave,
        LeaningAgainstWall,
        Smoking,
        SexyDance,
        HandsOnHips,
        CrossedArms,
        Count,
    }
	public bool animatePerson;
    public float animationTimeInterval = 3.5f;
    /// <summary>
    /// Count is the default, and no case in Animate matches it, so nothing plays until a real type
    /// is chosen.
    /// </summary>
    public AnimationType animationType = AnimationType.Count;
    public bool changeIdleAnim;

    Animator anim;
    [HideInInspector]
    public Vector3 headPosition;
    
	void Awake () 
    {
        anim = GetComponent<Animator>();
        // The head position is taken only once, 2.8 units above the spawn point, so it does not
        // follow the person if they move later.
        headPosition = transform.position;
        headPosition.y += 2.8f;
	}

	void Start () 
    {
		
	}

    void OnEnable()
    {
        if (changeIdleAnim)
            Animate();

        if (animatePerson)
        {
            // The first call waits one full interval, so with 3.5 the gestures fire 3.5, 7 and
            // 10.5 seconds after enabling. The method is called by its string name, so renaming
            // Animate silently stops it.
            InvokeRepeating("Animate", animationTimeInterval, animationTimeInterval);
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
        // Cancelling here keeps each enable from adding a second repeat schedule on top of the
        // first.
        CancelInvoke();
    }

    void Animate ()
    {
        switch (animationType)
        {
            case AnimationType.SittingOnGround:
                AnimatorHelper.SetSittingOnGroundTrigger(anim);
                break;
            case AnimationType.WipeMouth:
                AnimatorHelper.SetWipeMouthTrigger(anim);
                break;
            case AnimationType.CheckTime:
                AnimatorHelper.SetCheckTimeTrigger(anim);
                break;
            case AnimationType.Wave:
                AnimatorHelper.SetWaveTrigger(anim);
                break;
            case AnimationType.LeaningAgainstWall:
                AnimatorHelper.SetLeaningAgainstWallTrigger(anim);
                break;
            case AnimationType.Smoking:
                AnimatorHelper.SetSmokingTrigger(anim);
                break;
            case AnimationType.SexyDance:
                AnimatorHelper.SetSexyDanceTrigger(anim);
                break;
            case AnimationType.HandsOnHips:
                AnimatorHelper.SetHandsOnHipsTrigger(anim);
                break;
            case AnimationType.CrossedArms:
                AnimatorHelper.SetCrossedArmsTrigger(anim);
                break;
        }
    }
}
