using System;
using System.Collections.Generic;

namespace Evtedor.Gui.Carousel
{
    /// <summary>
    /// Shows a list of data in a scroller, an item a datum. Items come from the factory and are
    /// reused by the next Init: cleared and given new data; the ones left over are destroyed.
    /// </summary>
    public class Carousel<TData>
    {
        private readonly CarouselScroller _scroller;
        private readonly ICarouselFactory<TData> _factory;
        private readonly Action<ICarouselItem<TData>> _itemCreated;
        private readonly List<ICarouselItem<TData>> _items = new List<ICarouselItem<TData>>();

        public Carousel(CarouselScroller scroller, ICarouselFactory<TData> factory, Action<ICarouselItem<TData>> itemCreated = null)
        {
            _scroller = scroller;
            _factory = factory;
            _itemCreated = itemCreated;
        }

        public void Init(IEnumerable<TData> data)
        {
            int count = 0;
            float offset = 0;
            foreach (TData datum in data)
            {
                ICarouselItem<TData> item;
                if (count < _items.Count)
                {
                    item = _items[count];
                    item.Clear();
                }
                else
                {
                    item = _factory.Create();
                    _items.Add(item);
                    if (_itemCreated != null)
                    {
                        _itemCreated(item);
                    }
                }
                item.Init(datum);
                offset = _scroller.Place(item.Rect, offset);
                count++;
            }
            for (int i = _items.Count - 1; i >= count; i--)
            {
                _items[i].Destroy();
                _items.RemoveAt(i);
            }
            _scroller.SetLength(offset);
        }
    }
}
