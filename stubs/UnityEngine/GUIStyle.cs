// Stand-in for Unity's UnityEngine.GUIStyle.
using System;

namespace UnityEngine
{
    [Serializable]
    public sealed class GUIStyle
    {
        public int fontSize { get; set; }
    }
}
