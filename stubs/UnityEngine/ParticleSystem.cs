// Stand-in for Unity's UnityEngine.ParticleSystem: keeps the particles emitted, drawing nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
            public Vector3 velocity { get; set; }
            public float lifetime { get; set; }
            public float startLifetime { get; set; }
            public float size { get; set; }
            public Color32 color { get; set; }
        }

        /// <summary>
        /// Particles here never move, age or expire, and only Emit and SetParticles change them,
        /// while Unity simulates particles and removes them each frame.
        /// </summary>
        private readonly List<Particle> _particles = new List<Particle>();

        public int particleCount
        {
            get { return _particles.Count; }
        }

        public void Emit(Particle particle)
        {
            _particles.Add(particle);
        }

        public void Emit(Vector3 position, Vector3 velocity, float size, float lifetime, Color32 color)
        {
            _particles.Add(new Particle {position = position, velocity = velocity, size = size, lifetime = lifetime, startLifetime = lifetime, color = color});
        }

        public int GetParticles(Particle[] particles)
        {
            var n = Mathf.Min(particles.Length, _particles.Count);
            _particles.CopyTo(0, particles, 0, n);
            return n;
        }

        public void SetParticles(Particle[] particles, int size)
        {
            _particles.Clear();
            for (var i = 0; i < size; i++)
                _particles.Add(particles[i]);
        }
    }
}
