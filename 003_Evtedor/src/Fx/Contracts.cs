/*
 * Effect kinds, plus a UI effect controller contract that exposes its Unity GameObject and whether
 * its animation should be skipped.
 */
using UnityEngine;

namespace Evtedor.Fx
{
    public enum EffectType
    {
        DamageZone,
        Resource,
        Move,
        Healthbar,
        GrabResource,
        Explosion,
        Arrow,
        GrabResourceGui,
        UpgradeDone,
        BuildingDone
    }

    public interface IUiEffectController
    {
        bool SkipAnimation();
        GameObject gameObject { get; }
    }
}
