// Stand-in for Unity's UnityEngine.ExecuteInEditMode (no editor here: it changes nothing).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
