/*
 * Keeps a tab's pressed offset and new-hero count in step with the heroes model. Awake records the
 * resting position before any SetSelected call. Init must supply the action settings and data
 * center before UpdateCounter can run.
 */
using System.Collections.Generic;
using lanvetor.evtedor.gameData;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    /// <summary>
    /// Tab in the hero selection. A Hero tab shows a counter of new heroes, and the selected tab is
    /// shifted by _offsetDelta.
    /// </summary>
    public class HeroSelectTab : MonoBehaviour
    {
        [SerializeField] private HeroSelectTabKind _kind;
        [SerializeField] private RectTransform _offsetObject;
        [SerializeField] private Vector2 _offsetDelta;

        [SerializeField] private StretchCounter _counter;

        [SerializeField] private Toggle _toggle;


        private Vector2 _originalOffsetObjectPosition;

        private HeroActionData _settings;
        private DataCenter _dataCenter;

        public HeroSelectTabKind Kind { get { return _kind; } }

        void Awake()
        {
            // Recorded once, so repeated SetSelected calls always offset from the resting position
            // and never accumulate.
            _originalOffsetObjectPosition = _offsetObject.anchoredPosition;
        }

        public void Init(HeroActionData settings, DataCenter dataCenter)
        {
            _settings = settings;
            _dataCenter = dataCenter;

            UpdateCounter();
        }

        public void SetSelected(bool selected)
        {
            _offsetObject.anchoredPosition = (!selected) ? _originalOffsetObjectPosition : (_originalOffsetObjectPosition + _offsetDelta);
        }

        public void UpdateCounter()
        {
            // Only Hero tabs that have a counter show a number. The count comes from GetNewCount,
            // filtered by the settings' ShowChests flag.
            if (_counter != null && Kind == HeroSelectTabKind.Hero)
            {
                _counter.SetValue(_dataCenter.HeroesModel.GetNewCount(_settings.ShowChests));
            }
        }

        public void SetInteractable(bool value)
        {
            _toggle.interactable = value;
        }
    }
}
