// Stand-in for Unity's UnityEngine.TouchScreenKeyboard: never shown here.
namespace UnityEngine
{
    public sealed class TouchScreenKeyboard
    {
        public static bool visible
        {
            get { return false; }
        }
    }
}
