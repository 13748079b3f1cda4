// Stand-in for Unity's UnityEngine.SerializeField: marks a private field Unity fills from the prefab.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
