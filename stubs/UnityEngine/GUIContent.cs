// Stand-in for Unity's UnityEngine.GUIContent.
namespace UnityEngine
{
    public sealed class GUIContent
    {
        public static readonly GUIContent none = new GUIContent();

        public string text { get; set; } = "";
    }
}
