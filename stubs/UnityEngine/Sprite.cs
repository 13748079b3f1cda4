// Stand-in for Unity's UnityEngine.Sprite: a region of a texture.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }

        public Texture2D texture { get; private set; }

        public Vector2 pivot { get; private set; }

        public Bounds bounds
        {
            get { return new Bounds(Vector3.zero, rect.size); }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite {texture = texture, rect = rect, pivot = pivot};
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return Create(texture, rect, pivot);
        }
    }
}
