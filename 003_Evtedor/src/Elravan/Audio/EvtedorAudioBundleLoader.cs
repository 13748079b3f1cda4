using System;
using System.Collections.Generic;
using Elravan.Resources;

namespace Elravan.Audio
{
    /// <summary>
    /// Loads the game's sound bundles into the AudioSystem, each once until Reset.
    /// </summary>
    public class EvtedorAudioBundleLoader
    {
        public enum Bundle
        {
            AudioBase,
            AudioBattle
        }

        private static EvtedorAudioBundleLoader _instance;

        private readonly List<Bundle> _loaded = new List<Bundle>();

        public static EvtedorAudioBundleLoader Instance
        {
            get { return _instance ?? (_instance = new EvtedorAudioBundleLoader()); }
        }

        /// <summary>
        /// Calls back once every sound of the bundle is loaded (at once for a bundle already
        /// loaded or one that has no sounds, and without loading while there is no AudioSystem).
        /// </summary>
        public void Load(Bundle bundle, Action onLoaded)
        {
            string name = bundle.ToString();
            if (AudioSystem.Instance == null)
            {
                onLoaded();
                return;
            }
            if (_loaded.Contains(bundle) || ResourceStorage.Instance.GetBundleResourcesList(name).Count == 0)
            {
                MarkLoaded(bundle);
                onLoaded();
                return;
            }
            AudioSystem.Instance.LoadBundle(name, clips =>
            {
                MarkLoaded(bundle);
                onLoaded();
            });
        }

        public bool HasLoadedBundles()
        {
            return _loaded.Count > 0;
        }

        /// <summary>
        /// Unloads every loaded bundle's sounds.
        /// </summary>
        public void Reset()
        {
            if (AudioSystem.Instance != null)
            {
                foreach (Bundle bundle in _loaded)
                {
                    AudioSystem.Instance.UnloadBundle(bundle.ToString());
                }
            }
            _loaded.Clear();
        }

        private void MarkLoaded(Bundle bundle)
        {
            if (!_loaded.Contains(bundle))
            {
                _loaded.Add(bundle);
            }
        }
    }
}
