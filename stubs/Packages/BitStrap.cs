// Stand-in for the BitStrap package: EditorGraphSerializer hands on to Newtonsoft.Json keeping object
// references; ComponentExtensions and GameObjectExtensions.GetComponentInParent walk up the parents, inactive
// ones too when asked; Option, the web types, the attributes and the animation parameters are plain.
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace BitStrap
{
    public static class EditorGraphSerializer
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            PreserveReferencesHandling = PreserveReferencesHandling.Objects
        };

        public static string Serialize<T>(T graph) => JsonConvert.SerializeObject(graph, settings);

        public static Option<T> Deserialize<T>(string serialized) =>
            string.IsNullOrEmpty(serialized) ? new Option<T>() : new Option<T>(JsonConvert.DeserializeObject<T>(serialized, settings));
    }

    public struct Option<T>
    {
        readonly T value;
        readonly bool hasValue;

        public Option(T value)
        {
            this.value = value;
            hasValue = value != null;
        }

        public R Match<R>(Func<T, R> some, Func<R> none) => hasValue ? some(value) : none();
    }

    public static class ComponentExtensions
    {
        public static T GetComponentInParent<T>(this Component component, bool includeInactive) where T : Component =>
            GameObjectExtensions.GetComponentInParent<T>(component.gameObject, includeInactive);
    }

    public static class GameObjectExtensions
    {
        public static T GetComponentInParent<T>(this GameObject gameObject, bool includeInactive) where T : Component
        {
            for (var t = gameObject.transform; t != null; t = t.parent)
            {
                var found = includeInactive || t.gameObject.activeInHierarchy ? t.GetComponent<T>() : null;
                if (found != null) return found;
            }
            return null;
        }
    }

    public class WebApi { }

    public struct Result<T, E> { }

    public class WebError { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ButtonAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class AnimatorFieldAttribute : Attribute
    {
        public AnimatorFieldAttribute(string animatorFieldName) { }
    }

    [Serializable]
    public class BoolAnimationParameter { }

    [Serializable]
    public class IntAnimationParameter { }

    [Serializable]
    public class FloatAnimationParameter { }

    [Serializable]
    public class TriggerAnimationParameter { }
}
