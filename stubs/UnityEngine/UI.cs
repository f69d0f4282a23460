// A plain stand-in of the Unity engine's UI, not the engine: the members that src/ calls.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Dropdown : Component
    {
        public int value;
    }
}
