/*
 * Pages through war help entries. Init passes the entry count to the page indicator and subscribes
 * to its Changed event before choosing page 0, so a Changed raised by that choice reaches
 * OnPageChanged. The prev and next buttons step the page with wrap-around, and OnPageChanged draws
 * the chosen entry.
 */
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class WarHelpDialog : GuiController
    {
        [SerializeField] private StretchedTitle _title;
        [SerializeField] private Button _prevButton;
        [SerializeField] private Button _nextButton;
        [SerializeField] private Text _topHint;
        [SerializeField] private Text _bottonHint;
        [SerializeField] private Image _image;
        [SerializeField] private PageIndicator _pageIndicator;
        
        private WarHelpEntry[] _helpEntries;
        
        internal void Init(WarHelpEntry[] entries)
        {
            _helpEntries = entries;
            _title.SetText(Locale.TryGet("war_help_dialog_title"), true);
            _pageIndicator.TotalPages = _helpEntries.Length;
            _pageIndicator.Changed += OnPageChanged;
            if(_helpEntries.Length > 0)
            {
                _pageIndicator.CurrentPage = 0;
            }
        }
        
        public void OnPrevClicked()
        {
            ChangePage(-1);
        }
    
        public void OnNextClicked()
        {
            ChangePage(1);
        }

        /// <summary>
        /// Adding TotalPages keeps the left side non-negative before the modulo. With 3 pages, -1
        /// from page 0 gives (3+0-1)%3 = 2, and +1 from page 2 gives 6%3 = 0. This requires
        /// TotalPages to be above zero.
        /// </summary>
        private void ChangePage(int delta)
        {
            _pageIndicator.CurrentPage = (_pageIndicator.TotalPages + _pageIndicator.CurrentPage + delta) % _pageIndicator.TotalPages;
        }
        
        private void OnPageChanged(int page)
        {
            // Pages outside the entry array are ignored and leave the current view unchanged.
            if (page >= 0 && page < _helpEntries.Length)
            {
                var data = _helpEntries[page];

                _topHint.text = data.Hint1;
                // The bottom hint is hidden when Hint2 is null or empty, and the image is hidden
                // when the entry has no sprite.
                _bottonHint.gameObject.SetActive(!string.IsNullOrEmpty(data.Hint2));
                _bottonHint.text = data.Hint2;
                _image.gameObject.SetActive(data.Sprite != null);
                _image.sprite = data.Sprite;
                _image.SetNativeSize();
            }
        }

        private void OnDestroy()
        {
            _pageIndicator.Changed -= OnPageChanged;
        }
    }
}
