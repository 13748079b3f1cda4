/*
 * Fires one particle from the start point with a velocity and lifetime that bring it to the end
 * point just as it expires.
 */
using UnityEngine;

namespace Evtedor.Battle
{
    public class ProjectileParticles : ProjectileBase
    {
        [SerializeField]
        private float _size = .17f;

        public override void Launch()
        {
            base.Launch();

            var dir = (_endPos - _startPos).normalized;
            // For example, 6 units over 0.3 s gives a speed of 20.
            var speed = (_endPos - _startPos).magnitude / _hitDelay;

            if (_particleSystem != null)
            {
                _particleSystem.Emit(_startPos, dir*speed, _size, _hitDelay);
            }
            else
            {
                Debug.LogError("ProjectileParticles on GameObject : "+name + " hasn't got particleSystem");
            }
        }
 
    }
}
