// Stand-in for the Unity engine (UnityEngine): the camera, sprites, the animator (it records the triggers
// and floats that scripts set), audio (a source that plays prints its clip, unless muted), particle systems
// and rigid bodies. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float pixelsPerUnit = 50f;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main =>
            Engine.Objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 relative = position - transform.position;
            return new Vector3(Screen.width / 2 + relative.x * pixelsPerUnit, Screen.height / 2 + relative.y * pixelsPerUnit, relative.z);
        }
    }

    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        /// <summary>Every trigger set, in order.</summary>
        public readonly List<string> triggers = new List<string>();

        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetTrigger(string name) => triggers.Add(name);

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play()
        {
            if (!mute && AudioListener.volume > 0f) Debug.Log("[sound] " + (clip != null ? clip.name : name));
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;

        public void Stop(bool withChildren)
        {
            foreach (var system in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) system.isPlaying = false;
        }
    }

    public class Rigidbody : Component { }
}
