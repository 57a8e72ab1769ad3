/*
 * Two inspector samples for BitStrap animation parameter fields. In the first, the fields stand
 * alone. In the second, AnimatorField points each field at the animator field by name.
 */
using UnityEngine;

namespace BitStrap.Examples
{
    public class AnimationParametersExample : MonoBehaviour
    {
        public BoolAnimationParameter   boolParameter;
        public IntAnimationParameter    intParameter;
        public FloatAnimationParameter  floatParameter;
        public TriggerAnimationParameter trigger;
    }

    public class IndirectAnimationParametersExample : MonoBehaviour
    {
        public Animator animator;
        /// <summary>
        /// The string must match the name of the animator field above; if that field is renamed,
        /// these attributes must change too.
        /// </summary>
        [AnimatorField("animator")]
        public BoolAnimationParameter   boolParameter;
        [AnimatorField("animator")]
        public IntAnimationParameter    intParameter;
        [AnimatorField("animator")]
        public FloatAnimationParameter  floatParameter;
        [AnimatorField("animator")]
        public TriggerAnimationParameter trigger;
    }

}
