/*
 * Emits projectile particles and lets callers move single particles later by tagging each one with
 * a unique color. Each Emit takes the next id from a counter, encodes it into the particle's color
 * and returns that color as a handle. SetParticlePosition queues a position for a handle. Update
 * applies all queued positions to the matching particles once and then clears the queue.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Battle
{
    public class ProjectileParticleSystem : MonoBehaviour
    {
        private ParticleSystem _particleSystem;

        private uint _currentId;

        private Dictionary<Color32, Vector3> _particlePositions = new Dictionary<Color32, Vector3>();

         
        private void Awake()
        {
            _currentId = 0;
            // particleSystem is the inherited shortcut to the ParticleSystem on this GameObject.
            if (particleSystem != null)
            {
                _particleSystem = particleSystem;
            }
            else
            {
                Debug.LogError("ParticleSystem should be defined");
            }
        }

        public Color32 Emit(ParticleSystem.Particle particle)
        {
            UpdateCurrentUniqueId();
            particle.color = UintToColor32(_currentId);
            _particleSystem.Emit(particle);
            return particle.color;
        }

        public Color32 Emit(Vector3 startPos, Vector3 velocity, float size, float lifetime)
        {
            UpdateCurrentUniqueId();
            var color = UintToColor32(_currentId);
            _particleSystem.Emit(startPos, velocity, size, lifetime, color);
            return color;
        }

        /// <summary>
        /// Ids start at 1 after Awake and wrap to 0 after uint.MaxValue.
        /// </summary>
        private void UpdateCurrentUniqueId()
        {
            if (_currentId < uint.MaxValue)
            {
                _currentId++;
            }
            else
            {
                _currentId = 0;
            }
        }

        /// <summary>
        /// The id's four bytes become alpha, red, green and blue, from high to low: id 258 gives r
        /// 0, g 1, b 2, a 0.
        /// </summary>
        private Color32 UintToColor32(uint id)
        {
            byte a = (byte)(id >> 24);
            byte r = (byte)(id >> 16);
            byte g = (byte)(id >> 8);
            byte b = (byte)(id >> 0);

            return new Color32(r, g, b, a);
        }

        public void SetParticlePosition(Color32 colorId, Vector3 position)
        {
            if (!_particlePositions.ContainsKey(colorId))
            {
                _particlePositions.Add(colorId, position);
            }
            else
            {
                _particlePositions[colorId] = position;
            }
        }

        private void Update()
        {
            if (_particlePositions.Count > 0)
            {
                // Copies out all live particles, moves those whose color matches a queued handle,
                // and writes the whole array back.
                var particles = new ParticleSystem.Particle[_particleSystem.particleCount];
                _particleSystem.GetParticles(particles);

                for (var i = 0; i < particles.Length; i++)
                {
                    if (_particlePositions.ContainsKey(particles[i].color))
                    {
                        particles[i].position = _particlePositions[particles[i].color];

                    }
                }
                _particleSystem.SetParticles(particles, particles.Length);
                _particlePositions.Clear();
            }
        }
    }
}
