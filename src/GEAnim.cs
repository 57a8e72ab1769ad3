using GUIAnimator;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pass-through subclass of GUIAnim. Overrides that call base keep the library's own behaviour.
/// Overrides with empty bodies and no base call replace the base version, so nothing from GUIAnim
/// runs there.
/// </summary>
public class GEAnim : GUIAnim
{
    //Override this function to add methods to execute when Awake is called
    //NOTE: Base MUST be called somewhere in the function to allow the animator to initialize and create references
    override public void Anim_Awake()
    {
        // Any extra Awake work can go before or after this call, but the call must stay.
        base.Anim_Awake();
    }

    //Override this function to add methods to execute when Start is called
    override public void Anim_Start()
    {
    }

    /// <summary>
    /// Unity still calls an empty Update every frame.
    /// </summary>
    void Update()
    {
    }

    //Override this function to add methods to IN move
    override public void Anim_In_Move()
    {
        // Removing the base call here would stop the In move the animator performs.
        base.Anim_In_Move();
    }

    //Override this to add methods to call when In Movement completes
    override public void Anim_In_MoveComplete()
    {
    }

    //Override this function to add methods to IN rotate
    override public void Anim_In_Rotate()
    {
        base.Anim_In_Rotate();
    }

    //Override this to add methods to call when In Rotation completes
    override public void Anim_In_RotateComplete()
    {
    }

    //Override this function to add methods to IN scale
    override public void Anim_In_Scale()
    {
        base.Anim_In_Scale();
    }

    //Override this to add methods to call when In Scale completes
    override public void Anim_In_ScaleComplete()
    {

    }

    //Override this function to add methods to IN FADe
    override public void Anim_In_Fade()
    {
        base.Anim_In_Fade();
    }
    //Override this to add methods to call when In Fade completes
    override public void Anim_In_FadeComplete()
    {
    }
    //Override this to add methods to call when All IN animtions complete
    override public void Anim_In_AllComplete()
    {
    }

    //Override this function to add methods to OUT move
    override public void Anim_Out_Move()
    {
        base.Anim_Out_Move();
    }

    //Override this to add methods to call when Out Movement completes
    override public void Anim_Out_MoveComplete()
    {
    }

    //Override this function to add methods to Out rotate
    override public void Anim_Out_Rotate()
    {
        base.Anim_Out_Rotate();
    }

    //Override this to add methods to call when Out Rotation completes
    override public void Anim_Out_RotateComplete()
    {
    }

    //Override this function to add methods to OUT scale
    override public void Anim_Out_Scale()
    {
        base.Anim_Out_Scale();
    }

    //Override this to add methods to call when OUT Scale completes
    override public void Anim_Out_ScaleComplete()
    {
    }

    //Override this function to add methods to OUT FADe
    override public void Anim_Out_Fade()
    {
        base.Anim_Out_Fade();
    }
    //Override this to add methods to call when OUT Fade completes
    override public void Anim_Out_FadeComplete()
    {
    }
    //Override this to add methods to call when All OUT animtions complete
    override public void Anim_Out_AllComplete()
    {
    }

    //Override this to add methods to call execute with Scale Idle
    override public void Anim_Idle_ScaleLoop(float delay)
    {
        // The delay is passed to the base unchanged.
        base.Anim_Idle_ScaleLoop(delay);
    }
    //Override this to add methods to call to stop execution with Scale Idle
    override public void Anim_Idle_StopScaleLoop()
    {
        // Keep the base call, or the scale loop started above is never stopped.
        base.Anim_Idle_StopScaleLoop();
    }

    //Override this to add methods to call execute with Fade Idle
    override public void Anim_Idle_FadeLoop(float delay)
    {
        base.Anim_Idle_FadeLoop(delay);
    }
    //Override this to add methods to call to stop execution with Fade Scale Idle
    override public void Anim_Idle_StopFadeLoop()
    {
        base.Anim_Idle_StopFadeLoop();
    }
}
