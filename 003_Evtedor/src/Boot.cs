using Elravan.Audio;
using Evtedor.Server;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor
{
    /// <summary>
    /// The boot scene's object (Core): starts the logger and the game. The queue watcher the game
    /// looks for on Core comes with it, and so does the scene's audio.
    /// </summary>
    [RequireComponent(typeof(ProcessingQueueWatcher), typeof(AudioSystem))]
    public class Boot : MonoBehaviour
    {
        [SerializeField]
        private GameObject _globalMap;
        [SerializeField]
        private FpsMeter _fpsMeter;

        private void Start()
        {
            GameStateManager.InitLogger();
            GameStateManager.InitGame(_globalMap, _fpsMeter);
        }
    }
}
