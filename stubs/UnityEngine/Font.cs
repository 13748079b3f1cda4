// Stand-in for Unity's UnityEngine.Font.
namespace UnityEngine
{
    public sealed class Font : Object
    {
    }
}
