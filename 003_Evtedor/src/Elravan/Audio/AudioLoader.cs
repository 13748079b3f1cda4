/*
 * Loads every clip named in _sounds into the shared AudioSystem when this object wakes, and
 * unloads them when it is destroyed, so their lifetime follows this object's.
 */
using UnityEngine;


namespace Elravan.Audio
{
    public class AudioLoader : MonoBehaviour
    {
        [SerializeField]
        protected string[] _sounds;

        private void Awake()
        {
            // AudioSystem.Instance must already exist here, so the AudioSystem has to wake before
            // this component.
            foreach (var sound in _sounds)
                AudioSystem.Instance.Load(sound);
        }

        private void OnDestroy()
        {
            foreach (var sound in _sounds)
                AudioSystem.Instance.Unload(sound);
        }
    }
}
