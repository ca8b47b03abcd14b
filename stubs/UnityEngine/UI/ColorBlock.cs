// Stand-in for Unity UI's ColorBlock.
namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color highlightedColor;
    }
}
