using Evtedor.Gui.Canvases;
using Evtedor.Views.Common;
using UnityEngine;

namespace Evtedor.Gui
{
    /// <summary>
    /// The canvas of the UI that follows the map: the persistent marks over map items (prices,
    /// progress bars) and the temporary popups of the item under the pointer.
    /// </summary>
    public class DynamicCanvas : CanvasBase
    {
        [SerializeField]
        private RectTransform _globalPersistentContainer = null;
        [SerializeField]
        private RectTransform _globalTemporaryContainer = null;
        [SerializeField]
        private RectTransform _persistentContainer = null;
        [SerializeField]
        private RectTransform _temporaryContainer = null;
        [SerializeField]
        private RectTransform _clanGlobalPersistentContainer = null;
        [SerializeField]
        private RectTransform _clanGlobalTemporaryContainer = null;

        public static DynamicCanvas Instance { get; private set; }

        public RectTransform GlobalPersistentContainer
        {
            get { return _globalPersistentContainer; }
        }

        public RectTransform GlobalTemporaryContainer
        {
            get { return _globalTemporaryContainer; }
        }

        public RectTransform PersistentContainer
        {
            get { return _persistentContainer; }
        }

        public RectTransform TemporaryContainer
        {
            get { return _temporaryContainer; }
        }

        public RectTransform ClanGlobalPersistentContainer
        {
            get { return _clanGlobalPersistentContainer; }
        }

        public RectTransform ClanGlobalTemporaryContainer
        {
            get { return _clanGlobalTemporaryContainer; }
        }

        /// <summary>The canvas size in canvas units.</summary>
        public Vector2 Resolution
        {
            get { return CanvasRect.size; }
        }

        private void Awake()
        {
            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// The persistent marks show only while the location is in normal mode; the war map's
        /// only while it is shown.
        /// </summary>
        public void UpdatePersistent(LocationMode mode)
        {
            _globalPersistentContainer.gameObject.SetActive(mode == LocationMode.Normal);
            _persistentContainer.gameObject.SetActive(mode == LocationMode.Normal);
            _clanGlobalPersistentContainer.gameObject.SetActive(mode == LocationMode.Normal && GameStateManager.GameState.IsClanGlobalMap);
        }
    }
}
