using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// Shows a unit's or a building's shots: its projectile flies from the effect point to where
    /// the shot lands, arriving after the hit delay.
    /// </summary>
    public class AttackVisualizer : MonoBehaviour
    {
        [SerializeField]
        private Transform _effectPoint;

        [SerializeField]
        private BattleProjectileType _projectile;

        [SerializeField]
        private GameObject _shotEffect;

        private BattleEffectManager _effectManager;

        /// <summary>
        /// Where shots leave from: the effect point, or the object itself without one.
        /// </summary>
        public BattleProjectileType Projectile
        {
            get { return _projectile; }
        }

        public Vector3 EffectPos
        {
            get { return _effectPoint != null ? _effectPoint.position : transform.position; }
        }

        public void Init(BattleEffectManager effectManager)
        {
            _effectManager = effectManager;
        }

        /// <summary>
        /// hitDelay is in milliseconds.
        /// </summary>
        public void VisualizeShot(Vector3 pos, int hitDelay, BattleEffectDamageType type)
        {
            if (_shotEffect != null)
            {
                // The muzzle flash is replayed by switching it off and on.
                _shotEffect.SetActive(false);
                _shotEffect.SetActive(true);
            }

            if (_effectManager != null && _projectile != BattleProjectileType.None)
            {
                _effectManager.LaunchProjectile(EffectPos, pos, hitDelay, _projectile, type);
            }
        }
    }
}
