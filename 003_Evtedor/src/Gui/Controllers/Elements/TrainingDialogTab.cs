/*
 * Drives the numbered badge on a training dialog tab. Changing the selection, lock or append state
 * recomputes the badge sprite, the number's visibility and the number's colour together from the
 * three flags.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class TrainingDialogTab : DialogTab
    {
        [SerializeField]
        private Image _numberBack;
        [SerializeField]
        private Text _number;
        [SerializeField]
        private Color _selectedColor;
        [SerializeField]
        private Color _deselectedColor;
        [SerializeField]
        private SpritesMap _spritesMap;

        private bool _locked;
        private bool _appendable;

        public int MapItemId { get; set; }

        public override bool Selected
        {
            get
            {
                return base.Selected;
            }

            set
            {
                // The base setter runs before UpdateNumber, which reads _selected.
                base.Selected = value;
                UpdateNumber();
            }
        }

        public bool Appendable
        {
            get
            {
                return _appendable;
            }

            set
            {
                _appendable = value;
                UpdateNumber();
            }
        }

        public bool Locked
        {
            get
            {
                return _locked;
            }

            set
            {
                _locked = value;
                UpdateNumber();
            }
        }

        private void UpdateNumber()
        {
            // Sprite keys are checked in a fixed priority: locked, then add, then selected or
            // deselected. For example, a tab that is both locked and appendable shows "locked".
            _numberBack.sprite = _spritesMap.GetSprite(_locked ? "locked" : (_appendable ? "add" : (_selected == true ? "selected" : "deselected")));
            // The number is visible only when the tab is neither locked nor appendable, so the
            // colour set below is seen only in that case.
            _number.gameObject.SetActive(_locked == false && _appendable == false);
            _number.color = _selected ? _selectedColor : _deselectedColor;
        }
    }
}
