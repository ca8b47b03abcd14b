// Stand-in for Unity's Material.
namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
        }
    }
}
