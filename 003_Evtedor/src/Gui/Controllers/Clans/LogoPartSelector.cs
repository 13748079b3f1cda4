/*
 * Shows a header and a horizontal carousel of generic items built from a prefab, and reports the
 * chosen item's data through Select. Init sets the header, creates a selection group whose Changed
 * event is forwarded to Select, builds the carousel with this object as its item factory, and
 * then, after the frame's layout, turns scrolling and arrows on only when the content overflows.
 * OnDestroy disposes the group and clears subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Gui;
using Evtedor.Gui.Carousel;
using UnityEngine;
using UnityEngine.UI;


namespace Evtedor.Gui.Controllers.Clans
{
    internal abstract class LogoPartSelector<T>: MonoBehaviour, ICarouselFactory<T>
    {
        [SerializeField] private GameObject _logoPartPrefab;
        [SerializeField] private Text _header;
        [SerializeField] protected HorizontalLayoutGroup _frame;
        [SerializeField] private Button _leftArrow;
        [SerializeField] private Button _rightArrow;
        
        [SerializeField] private CarouselHorizontalScroller _scroller;

        protected SelectableGroup _group;
        private Carousel<T> _carousel;

        protected int _itemWidth;

        public event Action<T> Select;

        /// <summary>
        /// The carousel calls this as its factory: the prefab is instantiated under the frame and
        /// its ICarouselItem&lt;T&gt; component is returned, or null if it has none.
        /// </summary>
        public virtual ICarouselItem<T> Create()
        {
            GameObject item = _logoPartPrefab.InstantiateInParent(_frame.transform, false);
            return item.GetComponent(typeof(ICarouselItem<T>)) as ICarouselItem<T>;
        }

        public void Init(string header, List<T> items, int defaultSelected = -1)
        {
            _header.text = header;

            _group = new SelectableGroup();
            _group.Changed += OnItemChanged;

            _carousel = new Carousel<T>(_scroller, this, null);
            _carousel.Init(items);

            // A negative index, the default, leaves nothing selected.
            if (defaultSelected >= 0)
            {
                _group.Select(defaultSelected);
            }

            // Item width comes from the prefab's LayoutElement minWidth, truncated to int, so 80.6
            // becomes 80.
            _itemWidth = (int) _logoPartPrefab.GetComponent<LayoutElement>().minWidth;

            StartCoroutine(OnLayoutUpdated());
        }

        private IEnumerator OnLayoutUpdated()
        {
            // Waits until the end of the frame so the layout has sized Content before it is
            // measured.
            yield return new WaitForEndOfFrame();

            var content = _scroller.Content.rect;

            // Example: content 600 wide in a 400-wide view overflows, so scrolling and arrows turn
            // on; at 400 or less they turn off. Either arrow may be unassigned.
            bool overflown = content.width > _scroller.ViewRect.rect.width;
            _scroller.enabled = overflown;
            if (_leftArrow != null) 
                _leftArrow.gameObject.SetActive(overflown);
            if (_rightArrow != null) 
                _rightArrow.gameObject.SetActive(overflown);
        }

        private void OnItemChanged(ISelectable selectable)
        {
            // The cast assumes every selectable in the group is an ICarouselItem<T>; any other
            // kind throws.
            if (Select != null)
                Select(((ICarouselItem<T>) selectable).Data);
        }

        private void OnDestroy()
        {
            if (_group != null)
                _group.Dispose();
            // Clearing Select drops subscribers so they are not kept referenced by the destroyed
            // selector.
            Select = null;
        }
    }
}
