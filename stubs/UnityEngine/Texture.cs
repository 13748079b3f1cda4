// Stand-in for Unity's UnityEngine.Texture.
namespace UnityEngine
{
    public class Texture : Object
    {
        /// <summary>
        /// Width and height here are plain stored values that start at 0; in Unity the base Texture
        /// reads them from the texture's data, and its setters throw NotImplementedException.
        /// </summary>
        public virtual int width { get; set; }

        public virtual int height { get; set; }

        public FilterMode filterMode { get; set; }

        public TextureWrapMode wrapMode { get; set; }
    }
}
