/*
 * Serializable pair of a GoType and the Transform used as its parent, editable in the inspector.
 */
using System;
using UnityEngine;

namespace Evtedor
{
    [Serializable]
    public class GoParentType
    {
        public GoType Type;
        public Transform Parent;
    }
}
