/*
 * A popup that shows the gold cost of opening a cell and hands a click back to its caller. Init
 * must run first: it stores the callback, formats the gold amount into the price label and shows
 * the object.
 */
using System;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class CellPopup : GlobalItemPopupBase {
        [SerializeField] private Text _title;
        [SerializeField] private Button _openButton;
        [SerializeField] private Text _openButtonLabel;
        [SerializeField] private Text _openPriceLabel;
        [SerializeField] private Text _description;

        private Action _clickCallback;

        public void Init(PlayerResources cost, Action clickCallback) {
            _clickCallback = clickCallback;
            _openPriceLabel.text = Formatter.SplitNumber(cost.GetResource("gold"));

            gameObject.SetActive(true);
        }

        /// <summary>
        /// Does nothing when Init was given a null callback or has not been called.
        /// </summary>
        public void OnClicked() {
            if (_clickCallback != null) {
                _clickCallback();
            }
        }
    }
}
