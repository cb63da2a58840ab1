// A stand-in for the Unity engine, not the engine: its UI, tilemap and TextMesh Pro components.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Behaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text { get; set; }
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public int value { get; set; }
    }
}
