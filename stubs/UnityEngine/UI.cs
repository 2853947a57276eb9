// Stand-in for Unity's UI and scene-management modules (UnityEngine.UI, UnityEngine.SceneManagement):
// only the members the game's scripts use.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
}
