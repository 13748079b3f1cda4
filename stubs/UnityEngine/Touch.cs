// Stand-in for Unity's UnityEngine.Touch.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }
}
