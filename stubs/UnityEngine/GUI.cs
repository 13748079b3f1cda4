// Stand-in for Unity's immediate-mode UnityEngine.GUI: there is no screen to draw on, so drawing does
// nothing.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Box(Rect position, GUIContent content)
        {
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
        }
    }
}
