// Stand-in for Unity's UnityEngine.HorizontalWrapMode and VerticalWrapMode (tiny enums, kept together).
namespace UnityEngine
{
    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }
}
