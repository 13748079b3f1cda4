using UnityEngine;

namespace Evtedor.Gui.Carousel
{
    /// <summary>
    /// A carousel scroller that lines its items up from left to right.
    /// </summary>
    public class CarouselHorizontalScroller : CarouselScroller
    {
        protected override void Awake()
        {
            base.Awake();
            horizontal = true;
            vertical = false;
        }

        public override float Place(RectTransform item, float offset)
        {
            item.anchoredPosition = new Vector2(offset, 0);
            return offset + item.rect.width;
        }

        public override void SetLength(float length)
        {
            Content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, length);
        }
    }
}
