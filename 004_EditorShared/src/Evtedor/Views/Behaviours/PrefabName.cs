/*
 * Serializable wrapper around a single string field, Name.
 */
using System;

namespace Evtedor.Views.Behaviours
{
    [Serializable]
    public class PrefabName
    {
        public string Name;
    }
}
