/*
 * Draws a row of star images inside a horizontal layout group. Star objects are reused across Init
 * calls, and new ones are created only when capacity exceeds the cache. Clear destroys them and
 * empties the cache.
 */
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroStarsProgressBar : HeroStarsBase
    {
        [SerializeField] private Sprite _emptyStarSprite;
        [SerializeField] private Sprite _filledStarSprite;

        /// <summary>
        /// Star images created so far, in display order; Init reuses them by index.
        /// </summary>
        private List<Image> _stars = new List<Image>();

        public override void Init(int capacity, int value, TextAnchor alignment = TextAnchor.MiddleCenter, Vector2? starImageSize = null)
        {
            // The layout group is added on first use. Force-expand is turned off so each star
            // keeps the size set on its LayoutElement.
            var group = gameObject.GetComponent<HorizontalLayoutGroup>();
            if (group == null)
            {
                group = gameObject.AddComponent<HorizontalLayoutGroup>();
            }
            group.childForceExpandWidth = false;
            group.childForceExpandHeight = false;
            group.childAlignment = alignment;

            for (int i = 0; i < capacity; i++)
            {
                Image img;
                LayoutElement element;
                if (i < _stars.Count)
                {
                    img = _stars[i];
                    element = img.gameObject.GetComponent<LayoutElement>();
                }
                else
                {
                    var go = new GameObject("Star");
                    img = go.AddComponent<Image>();
                    element = go.AddComponent<LayoutElement>();
                    go.transform.SetParent(transform, false);
                    _stars.Add(img);
                }

                // The first value stars are filled: capacity 5 and value 3 give three filled stars
                // and two empty ones.
                img.sprite = (i < value) ? _filledStarSprite : _emptyStarSprite;


                // Without an explicit size, the sprite's own pixel size becomes both the minimum
                // and the preferred size, so the layout neither shrinks nor stretches the star.
                if (!starImageSize.HasValue)
                {
                    img.SetNativeSize();
                    element.preferredWidth = element.minWidth = img.sprite.rect.width;
                    element.preferredHeight = element.minHeight = img.sprite.rect.height;
                }
                else
                {
                    element.preferredWidth = element.minWidth = starImageSize.Value.x;
                    element.preferredHeight = element.minHeight = starImageSize.Value.y;
                }

            }
        }

        /// <summary>
        /// Destroys every cached star object so the next Init builds a fresh row.
        /// </summary>
        public override void Clear()
        {
            foreach (var star in _stars)
            {
                Destroy(star.gameObject);
            }
            _stars.Clear();
        }

        private void OnDestroy()
        {
            _stars = null;
        }

    }
}
