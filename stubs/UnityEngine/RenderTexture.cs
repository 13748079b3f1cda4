// Stand-in for Unity's UnityEngine.RenderTexture (nothing is rendered into it).
namespace UnityEngine
{
    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        public bool Create()
        {
            return true;
        }

        public void Release()
        {
        }
    }
}
