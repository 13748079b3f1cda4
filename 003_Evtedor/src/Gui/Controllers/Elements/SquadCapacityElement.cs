/*
 * Draws a grid of slot images for a squad capacity, filled slots first and empty ones after,
 * centred in _rectTransform. Init rebuilds the grid on every call: it destroys the previous slots,
 * picks the column count and scale from the _columns table by capacity, then spaces rows and
 * columns to fit the rect but no farther apart than the sprite size plus _maxMargin. A value above
 * the capacity raises the capacity to that value, so every filled slot is drawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class SquadCapacityElement : MonoBehaviour
    {
        [SerializeField]
        Vector2 _maxMargin;
		[SerializeField]
		RectTransform _rectTransform;
		[SerializeField]
		SpaceSpriteEntry[] _columns;
        [SerializeField]
        Sprite _emptySprite;
        [SerializeField]
        Sprite _filledSprite;

        List<GameObject> _spaces;

        public void Init(int capacity, int value)
        {
            if (value > capacity)
            {
                capacity = value;
            }

            Clear();
            // _columns must not be empty.
            var entry = GetSpaceSpriteEntry(capacity);
            float scale = entry.Scale;
            int columnsCount = entry.Columns;
            // Example: a capacity of 7 with 3 columns gives 3 rows holding 3, 3 and 1 slots.
            int rowsCount = Mathf.CeilToInt((float)capacity / columnsCount);
            Vector2 spaceSprieSize = _emptySprite.rect.size;
            // Distance between slot centres: the rect width minus one scaled slot, spread over the
            // gaps, and capped at the slot width plus the margin.
            float columnOffset = Mathf.Min((_rectTransform.sizeDelta.x - spaceSprieSize.x * scale) / (columnsCount - 1), spaceSprieSize.x * scale + _maxMargin.x);
            float rowOffset = Mathf.Min((_rectTransform.sizeDelta.y - spaceSprieSize.y * scale) / (rowsCount - 1), spaceSprieSize.y * scale + _maxMargin.y);
            // Y of the top row, half the total row span above the centre, so the rows are centred
            // vertically.
            float rowX = rowOffset * (rowsCount - 1) / 2;
            int index = 0;
            _spaces = new List<GameObject>();
            for (int row = 0; row < rowsCount; row++)
            {
                // Number of slots in this row; the last row can be shorter, and columnY still
                // centres it.
                var columns = Mathf.Min(capacity - row * columnsCount, columnsCount);
                // Leftmost x, chosen so the row's slots are centred on zero.
                float columnY = -columnOffset * (columns - 1) / 2;
                for (int i = 0; i < columns; i++)
                {
                    var space = new GameObject("Space");
                    space.transform.SetParent(_rectTransform);
                    space.transform.localRotation = Quaternion.identity;
                    var image = space.AddComponent<Image>();
                    // The first value slots, counted in row order, are filled.
                    image.sprite = (index < value) ? _filledSprite : _emptySprite;
                    image.SetNativeSize();
                    space.transform.localPosition = new Vector3(columnY + columnOffset * i, rowX - rowOffset * row);
                    space.transform.localScale = Vector3.one * scale;
                    ++index;
                    _spaces.Add(space);
                }
            }
        }

		SpaceSpriteEntry GetSpaceSpriteEntry(int capacity)
		{
			// Scans from the last entry down, keeps the lowest entry whose MaxCapacity still holds
			// the capacity, and stops at the first that doesn't, so the table is read as
			// ascending. With MaxCapacity values 6, 12 and 24, a capacity of 10 picks the 12
			// entry. A capacity above the last entry uses the last entry.
			var entry = _columns[_columns.Length - 1];
			for(int i = _columns.Length - 1; i >= 0; i--)
			{
				if(capacity <= _columns[i].MaxCapacity)
				{
					entry = _columns[i];
				}
				else
				{
					break;
				}
			}
			return entry;
		}

		void Clear()
        {
			if(_spaces != null)
			{
				foreach(var item in _spaces)
				{
					Destroy(item);
				}
				_spaces = null;
			}
        }

		[System.Serializable]
		public class SpaceSpriteEntry
		{
			public int MaxCapacity;
			public int Columns;
			public float Scale;
		}
    }
}
