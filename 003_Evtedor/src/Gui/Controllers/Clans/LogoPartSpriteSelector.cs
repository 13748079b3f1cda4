/*
 * Sprite carousel selector: each created element gets a sprite lookup from a hidden sprite
 * container plus a fixed scale, and joins the selection group; the arrow buttons step the frame
 * one item width.
 */
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	class LogoPartSpriteSelector : LogoPartSelector<string>
	{
		[SerializeField]
		private SpritesContainer _spritesMapPrefab;

		[SerializeField]
		private float _itemsScale;

		private SpritesContainer _spritesMap;

		/// <summary>
		/// Built on first use as an inactive child, so it serves lookups without being drawn.
		/// </summary>
		private SpritesContainer SpritesMap
		{
			get
			{
				if (_spritesMap == null)
				{
					_spritesMap = _spritesMapPrefab.gameObject.InstantiateInParent<SpritesContainer>(transform, false);
					_spritesMap.gameObject.SetActive(false);
				}
				return _spritesMap;
			}
		}

		public override ICarouselItem<string> Create()
		{
			var element = (LogoSpriteElement)base.Create();
			element.SetEnvironment(SpritesMap.GetSprite, _itemsScale);
			_group.Add(element);
			return element;
		}

		public void OnLeftClicked()
		{
			DescreteScroll(1);
		}

		public void OnRightClicked()
		{
			DescreteScroll(-1);
		}

		private void DescreteScroll(int direction)
		{
			var currentPos = ((RectTransform)_frame.transform).anchoredPosition;
			// Moves one item width and snaps to the nearest multiple of it; e.g. width 100, x
			// -230, direction 1: (-230+100)/100 = -1.3, rounds to -1, giving x -100.
			var newXPos = _itemWidth * Mathf.RoundToInt(((float)currentPos.x + Mathf.Sign(direction) * _itemWidth) / _itemWidth);
			((RectTransform)_frame.transform).anchoredPosition = new Vector2(newXPos, currentPos.y);
		}
	}
}
