/*
 * Moves a projectile from its start point to its end point over the hit delay, along a straight
 * line or a parabola, and can drag a tail particle with it. Init derives the direction, distance
 * and speed. Launch resets progress, builds the parabola and emits the tail through the shared
 * ProjectileParticleSystem. Update then places the object each frame from the elapsed time and
 * reports the tail's position by its color id.
 */
using Assets.Evtedor.Utils;
using EditorShared;
using UnityEngine;

namespace Evtedor.Battle
{
    public class ProjectileObject : ProjectileBase
    {
        [SerializeField]
        private ConditionalFloat _parabolicHeight;
        [SerializeField]
        private ConditionalFloat _tailSize;

        private float _speed;

        private float _curDistance;
        private float _maxDistance;

        private Vector4 _parabolicAbc;

        private Vector3 _dir;

        private bool _done;

        private Color32 _uniqueParticleColor;

        public override void Init(Vector3 startPos, Vector3 endPos, int hitDelay)
        {
            base.Init(startPos, endPos, hitDelay);

            _dir = (endPos - _startPos).normalized;
            _maxDistance = (endPos - _startPos).magnitude;

            // Gives units per second, since hitDelay is in milliseconds: 10 units over 500 ms
            // gives 20.
            _speed = 1000 * _maxDistance / hitDelay;
        }

        public override void Launch()
        {
            base.Launch();
            _curDistance = 0;
            _done = false;
            if (_parabolicHeight.Condition)
            {
                // The arc's peak is raised above the midpoint by a fraction of the path length: 10
                // units with a value of 0.2 lifts it 2 units.
                var middlePoint = _startPos + _dir * _maxDistance / 2;
                middlePoint.y = middlePoint.y + _maxDistance * _parabolicHeight.Value;
                _parabolicAbc = ParabolicUtils.GetParabolicAbc(_startPos, middlePoint, _endPos);
            }

            if (_tailSize.Condition)
            {
                var particle = new ParticleSystem.Particle
                {
                    startLifetime = _hitDelay,
                    lifetime = _hitDelay,
                    size = _tailSize.Value,
                    position = _startPos,
                    velocity = Vector3.zero,
                    color = Color.white
                };

                if (_particleSystem != null)
                {
                    // The returned color is the particle's id; Emit overwrites the white color set
                    // above.
                    _uniqueParticleColor = _particleSystem.Emit(particle);
                }
                else
                {
                    Debug.LogError("Particle system is undefined. Invoke SetParticles() before.");
                }
            }
            transform.forward = _dir;
        }

        public void Update()
        {
            if (_done || !_launched)
            {
                return;
            }

            // Progress is elapsed time over the hit delay, clamped to 1 on the final frame: 0.25 s
            // into a 0.5 s flight puts the projectile at half the distance.
            var intencity = (Time.time - _shotTime) / _hitDelay;
            _done = intencity >= 1;
            intencity = _done ? 1 : intencity;

            _curDistance = intencity * _maxDistance;

            Vector3 pos;
            var dir = Vector3.zero;
            if (_parabolicHeight.Condition)
            {
                pos = ParabolicUtils.GetParabolicPosByLength(_startPos, _endPos, _parabolicAbc, _curDistance);

                // A second point, one frame's travel further along the arc, gives the facing
                // direction.
                dir = ParabolicUtils.GetParabolicPosByLength(_startPos, _endPos, _parabolicAbc, _curDistance + Time.smoothDeltaTime * _speed);
                transform.forward = (dir - pos).normalized;
            }
            else
            {
                pos = _startPos + _dir * _curDistance;
            }

            transform.position = pos;
            if (_particleSystem != null && _tailSize.Condition)
            {
                // Sent every frame because the particle system clears stored positions after
                // applying them.
                _particleSystem.SetParticlePosition(_uniqueParticleColor, transform.position);
            }

            if (_done && !Reuse)
            {
                Destroy(gameObject);
            }
        }
    }
}
