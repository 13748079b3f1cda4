// Stand-in for Unity's UnityEngine.UILineInfo.
namespace UnityEngine
{
    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
    }
}
