/*
 * Serializable pair that stores a float value alongside a boolean flag.
 */
using System;

namespace EditorShared
{
    [Serializable]
    public class ConditionalFloat
    {
        public bool Condition;
        public float Value;
    }
}
