using System.Collections.Generic;
using Evtedor.Battle.Fx;
using UnityEngine;

namespace Evtedor.Battle
{
    /// <summary>
    /// What the client shows for a battle action: the effect it starts, the projectile it fires,
    /// and whether it is aimed by a tap on the map (then Coords is where).
    /// </summary>
    public class BattleAction
    {
        private class Kind
        {
            public BattleEffectType Effect;
            public BattleProjectileType Projectile;
            public bool Touchable;

            public Kind(BattleEffectType effect, BattleProjectileType projectile, bool touchable)
            {
                Effect = effect;
                Projectile = projectile;
                Touchable = touchable;
            }
        }

        private static readonly Dictionary<string, Kind> Kinds = new Dictionary<string, Kind>
        {
            { "touch", new Kind(BattleEffectType.Touch, BattleProjectileType.None, false) },
            { "deploy", new Kind(BattleEffectType.Deploy, BattleProjectileType.None, true) },
            { "retreat", new Kind(BattleEffectType.Retreat, BattleProjectileType.None, false) },
            { "startRetreat", new Kind(BattleEffectType.StartRetreat, BattleProjectileType.None, false) },
            { "flare", new Kind(BattleEffectType.Flare, BattleProjectileType.None, true) },
            { "paratroops", new Kind(BattleEffectType.Paratroops, BattleProjectileType.None, true) },
            { "artillery", new Kind(BattleEffectType.Artillery, BattleProjectileType.ArtilleryRocket, true) },
            { "medkit", new Kind(BattleEffectType.Medkit, BattleProjectileType.None, true) },
            { "napalm", new Kind(BattleEffectType.Napalm, BattleProjectileType.Molotov, true) },
            { "freeze", new Kind(BattleEffectType.Freeze, BattleProjectileType.IceInstallation, true) },
            { "enrage", new Kind(BattleEffectType.Enrage, BattleProjectileType.None, true) },
            { "smoke", new Kind(BattleEffectType.Smoke, BattleProjectileType.None, true) }
        };

        private BattleAction(string name, Kind kind)
        {
            Name = name;
            Effect = kind.Effect;
            Projectile = kind.Projectile;
            Touchable = kind.Touchable;
        }

        public string Name { get; private set; }
        public BattleEffectType Effect { get; private set; }
        public BattleProjectileType Projectile { get; private set; }
        public bool Touchable { get; private set; }

        /// <summary>
        /// Where on the map the action was used, in cells; null until it is.
        /// </summary>
        public Vector2? Coords { get; set; }

        /// <summary>
        /// A new action of that name, or null for a name the client doesn't know.
        /// </summary>
        public static BattleAction Create(string name)
        {
            Kind kind;
            if (name == null || !Kinds.TryGetValue(name, out kind))
            {
                return null;
            }
            return new BattleAction(name, kind);
        }
    }
}
