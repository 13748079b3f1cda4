using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// A switch button of the rating lists, with a selected and a deselected look.
    /// </summary>
    public class TopButton : MonoBehaviour, ISelectable
    {
        [SerializeField]
        private Text _text = null;
        [SerializeField]
        private GameObject _selectedView = null;
        [SerializeField]
        private GameObject _deselectedView = null;

        private bool _selected;

        /// <summary>Raised when the button turns from deselected to selected.</summary>
        public event Action<ISelectable> Select;

        public bool Selected
        {
            get { return _selected; }
            set
            {
                var old = _selected;
                _selected = value;
                _selectedView.SetActive(_selected);
                _deselectedView.SetActive(!_selected);
                if (!old && _selected && Select != null)
                {
                    Select(this);
                }
            }
        }

        public void SetText(string text)
        {
            _text.text = text;
        }
    }
}
