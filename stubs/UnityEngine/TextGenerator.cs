// Stand-in for Unity's UnityEngine.TextGenerator (nothing is laid out here).
namespace UnityEngine
{
    public sealed class TextGenerator
    {
        public int lineCount { get; internal set; }

        public int characterCount { get; internal set; }
    }
}
