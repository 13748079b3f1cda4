// Stand-in for Unity's UnityEngine.TextGenerator: nothing is laid out here, so the lines are the
// text's own lines.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class TextGenerator
    {
        private readonly string _text;

        internal TextGenerator(string text)
        {
            _text = text ?? "";
        }

        public UILineInfo[] GetLinesArray()
        {
            var lines = new List<UILineInfo> {new UILineInfo {startCharIdx = 0}};
            for (var i = 0; i < _text.Length; i++)
                if (_text[i] == '\n')
                    lines.Add(new UILineInfo {startCharIdx = i + 1});
            return lines.ToArray();
        }
    }
}
