using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// A switch button of the rating lists, with a selected and a deselected look.
    /// </summary>
    public class TopButton : MonoBehaviour
    {
        [SerializeField]
        private Text _text = null;
        [SerializeField]
        private GameObject _selectedView = null;
        [SerializeField]
        private GameObject _deselectedView = null;

        private bool _selected;

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                _selectedView.SetActive(_selected);
                _deselectedView.SetActive(!_selected);
            }
        }

        public void SetText(string text)
        {
            _text.text = text;
        }
    }
}
