/*
 * Marks how many reward steps have been reached along a row of circles and segments, and stretches
 * a fill image up to the last reached step. Each FillData entry is one step. SetValue(count)
 * restyles the first count entries and sets the fill width to the anchored x of the last of them.
 * Nothing here resets the entries at or beyond count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class RewardsInfoProgress : MonoBehaviour
	{
        [SerializeField]
		Color _circleTextColor;
        [SerializeField]
		Color _circleTextOutlineColor;
        [SerializeField]
        Sprite _circleOpened;
        [SerializeField]
        Sprite _circleClosed;
        [SerializeField]
        Sprite _segmentFilled;
		[SerializeField]
		Image _fillImage;

        [SerializeField]
		FillData[] _fillData;

		public void SetValue(int count)
		{
			// Valid counts run from 0 to the number of entries; any other count throws.
			if(count < 0 || count > _fillData.Length)
			{
				throw new Exception("Count could not be negative or more than " + _fillData.Length);
			}
			if(count == 0)
			{
				_fillImage.gameObject.SetActive(false);
				return;
			}
			_fillImage.gameObject.SetActive(true);
			// steps is the index of the last reached entry: a count of 3 restyles entries 0, 1 and
			// 2.
			int steps = count - 1;
			for(int i = 0; i <= steps; i++)
			{
                FillData item = _fillData[i];
                if (item.Circle != null)
                {
                    item.Circle.gameObject.SetActive(true);
					// The last reached circle gets the closed sprite, and the earlier ones get the
					// opened sprite.
					item.Circle.sprite = i == steps ? _circleClosed : _circleOpened;
                    item.Circle.SetNativeSize();
                    item.CircleText.color = _circleTextColor;
                    // CircleText and its Outline must exist whenever Circle is set.
                    item.CircleText.GetComponent<Outline>().effectColor = _circleTextOutlineColor;
                }
                if (item.Segment != null)
                {
					item.Segment.sprite = _segmentFilled;
                }
			}
			// Uses the circle if there is one, otherwise the segment, so at least one of them must
			// be assigned on that entry.
			var target = _fillData[steps].Circle ?? _fillData[steps].Segment;
			RectTransform targetTransform = (RectTransform)target.transform;
			((RectTransform)_fillImage.transform).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, targetTransform.anchoredPosition.x);
		}

		[Serializable]
		public class FillData
		{
            public Image Circle;
			public Text CircleText;
            public Image Segment;
		}
	}
}
