using Evtedor.Utils;
using UnityEngine;

namespace Evtedor
{
    /// <summary>
    /// The boot scene's object: starts the logger and the game.
    /// </summary>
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
