using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Carousel
{
    /// <summary>
    /// The scroll view a carousel fills: its content holds the items, laid out one after another
    /// along the scroll axis.
    /// </summary>
    public class CarouselScroller : ScrollRect
    {
        public RectTransform Content
        {
            get { return content; }
        }

        /// <summary>The visible part of the content.</summary>
        public RectTransform ViewRect
        {
            get { return (RectTransform)transform; }
        }

        protected override void Awake()
        {
            base.Awake();
            if (content == null)
            {
                var contentObject = new GameObject("Content");
                content = contentObject.AddComponent<RectTransform>();
                content.SetParent(transform, false);
            }
        }

        /// <summary>Destroys the items and scrolls back to the start.</summary>
        public void Clear()
        {
            for (int i = Content.childCount - 1; i >= 0; i--)
            {
                Destroy(Content.GetChild(i).gameObject);
            }
            StopMovement();
            Content.anchoredPosition = Vector2.zero;
        }

        /// <summary>Places the item at offset along the axis and returns the offset after it.</summary>
        public virtual float Place(RectTransform item, float offset)
        {
            item.anchoredPosition = new Vector2(0, -offset);
            return offset + item.rect.height;
        }

        /// <summary>Sizes the content to the items' total length along the axis.</summary>
        public virtual void SetLength(float length)
        {
            Content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, length);
        }
    }
}
