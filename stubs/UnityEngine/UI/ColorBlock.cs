// Stand-in for Unity UI's ColorBlock.
namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color highlightedColor;

        public override string ToString() => "highlighted " + highlightedColor;
    }
}
