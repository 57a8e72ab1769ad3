// Stand-ins, plain, for GUIAnimator (GUIAnim, GUIAnimSystem), EnergyBar, the CFX demo script
// (CFX_Demo_Translate) and the Google Play Games types. GUIAnim runs its hooks on Awake, Start and on
// MoveIn; EnergyBar writes its value into a Text on its object, as its bar would show it.
using UnityEngine;
using UnityEngine.UI;

namespace GUIAnimator
{
    public class GUIAnim : MonoBehaviour
    {
        /// <summary>Set by Anim_Awake, which a subclass must call.</summary>
        public bool initialized;

        /// <summary>Whether the element moved in.</summary>
        public bool movedIn;

        void Awake() => Anim_Awake();

        void Start() => Anim_Start();

        public void MoveIn()
        {
            Anim_In_Move(); Anim_In_MoveComplete();
            Anim_In_Rotate(); Anim_In_RotateComplete();
            Anim_In_Scale(); Anim_In_ScaleComplete();
            Anim_In_Fade(); Anim_In_FadeComplete();
            Anim_In_AllComplete();
        }

        public virtual void Anim_Awake() => initialized = true;
        public virtual void Anim_Start() { }
        public virtual void Anim_In_Move() => movedIn = true;
        public virtual void Anim_In_MoveComplete() { }
        public virtual void Anim_In_Rotate() { }
        public virtual void Anim_In_RotateComplete() { }
        public virtual void Anim_In_Scale() { }
        public virtual void Anim_In_ScaleComplete() { }
        public virtual void Anim_In_Fade() { }
        public virtual void Anim_In_FadeComplete() { }
        public virtual void Anim_In_AllComplete() { }
        public virtual void Anim_Out_Move() { }
        public virtual void Anim_Out_MoveComplete() { }
        public virtual void Anim_Out_Rotate() { }
        public virtual void Anim_Out_RotateComplete() { }
        public virtual void Anim_Out_Scale() { }
        public virtual void Anim_Out_ScaleComplete() { }
        public virtual void Anim_Out_Fade() { }
        public virtual void Anim_Out_FadeComplete() { }
        public virtual void Anim_Out_AllComplete() { }
        public virtual void Anim_Idle_ScaleLoop(float delay) { }
        public virtual void Anim_Idle_StopScaleLoop() { }
        public virtual void Anim_Idle_FadeLoop(float delay) { }
        public virtual void Anim_Idle_StopFadeLoop() { }
    }

    public class GUIAnimSystem : MonoBehaviour { }
}

public class EnergyBar : MonoBehaviour
{
    float value;

    /// <summary>The bar's fill, 0 to 1.</summary>
    public float ValueF
    {
        get => value;
        set
        {
            this.value = value;
            var label = GetComponent<Text>();
            if (label != null) label.text = (int)System.Math.Round(value * 100) + "%";
        }
    }
}

public class CFX_Demo_Translate : MonoBehaviour { }

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }

    public class PendingResult<R> { }

    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }

    public class Stats_LoadPlayerStatsResultObject { }
}
