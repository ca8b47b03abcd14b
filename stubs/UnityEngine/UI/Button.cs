// Stand-in for Unity UI's Button; a touch is the host's select and call.
namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public ColorBlock colors = new ColorBlock { highlightedColor = Color.white };
    }
}
