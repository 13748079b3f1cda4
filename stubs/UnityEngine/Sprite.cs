// Stand-in for Unity's UnityEngine.Sprite: the region of a texture it shows.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite {rect = rect};
        }
    }
}
