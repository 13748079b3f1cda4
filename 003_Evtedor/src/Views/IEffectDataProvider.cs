/*
 * Looks up, for each effect type, the prefab name and the parent transform.
 */
using Evtedor.Configuration;
using Evtedor.Fx;
using UnityEngine;

namespace Evtedor.Views
{
    public interface IEffectDataProvider
    {
        string GetPrefabName(EffectType type);
        Transform GetParent(EffectType type);
    }
}
