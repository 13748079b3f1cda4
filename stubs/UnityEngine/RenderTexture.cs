// Stand-in for Unity's UnityEngine.RenderTexture (nothing is rendered into it).
namespace UnityEngine
{
    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth)
        {
        }

        public int depth { get; set; }

        public bool IsCreated()
        {
            return Created;
        }

        private bool Created;

        public bool Create()
        {
            Created = true;
            return true;
        }

        public void Release()
        {
            Created = false;
        }
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
        Depth = 1,
        Default = 7
    }
}
