// Stand-in for Unity's UI package (UnityEngine.UI): texts, images, buttons and sliders that hold what they
// show; the host's `show` command prints the active texts.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes load through Application.LoadLevel in this game; this namespace only has to exist.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.Networking
{
    /// <summary>The web requests of BitStrap are not used by the game; this namespace only has to exist.</summary>
    public static class UnityWebRequest { }
}
