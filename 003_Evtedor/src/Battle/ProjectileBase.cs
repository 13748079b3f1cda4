/*
 * Holds the start point, end point and timing shared by battle projectiles. Init stores the path
 * and converts the hit delay, Launch records the shot time, and subclasses animate from these
 * fields.
 */
using UnityEngine;

namespace Evtedor.Battle
{
    public class ProjectileBase : MonoBehaviour
    {
        /// <summary>
        /// When set, subclasses keep the object after it arrives instead of destroying it.
        /// </summary>
        [SerializeField]
        private bool _reuse;

        protected Vector3 _startPos;
        protected Vector3 _endPos;
        protected float _hitDelay;

        protected bool _inited;
        protected bool _launched;
        protected float _shotTime;

        protected ProjectileParticleSystem _particleSystem;

        public bool Reuse { get { return _reuse; } }

        public void SetParticles(ProjectileParticleSystem particleSystem)
        {
            _particleSystem = particleSystem;
        }

        public virtual void Init(Vector3 startPos, Vector3 endPos, int hitDelay)
        {
            _startPos = startPos;
            _endPos = endPos;
            // Converts milliseconds to seconds: 400 becomes 0.4.
            _hitDelay = hitDelay / 1000f;
            _inited = true;
        }

        public virtual void Launch()
        {
            if (!_inited)
            {
                Debug.LogWarning("Call ProjectileBase Launch before Init");
                return;
            }
            _launched = true;
            _shotTime = Time.time;
        }

        private void OnDestroy()
        {
            _particleSystem = null;
        }

    }
}
