/*
 * After the base shot, stretches the laser ray to the distance from the gun's effect point to the
 * hit point: points 3 and 4 units apart on two axes give a length of 5.
 */
using Evtedor.Battle.Fx;
using UnityEngine;

namespace Evtedor.Battle.View
{
    public class LaserGun: DefenseMapItem
    {
        [SerializeField]
        private RayEffect _ray;

        public override void MakeShot(Vector3 pos, BattleEffectDamageType type, int hitDelay)
        {
            base.MakeShot(pos, type, hitDelay);
            if (_ray != null)
            {
                var direction = pos - _attackVisualizer.EffectPos;
                var length = direction.magnitude;
                _ray.SetLength(length);
            }
        }
    }
}
