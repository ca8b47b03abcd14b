// Stand-in for Unity's Shader: whether the device supports it.
namespace UnityEngine
{
    public class Shader : Object
    {
        public bool isSupported = true;
    }
}
