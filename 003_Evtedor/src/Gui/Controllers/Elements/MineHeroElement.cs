/*
 * Slot that shows the hero assigned to a mine. Init stores the hero id, loads the hero's icon and
 * shows the placement mark. ClearHero restores the first sprite and hides the mark. A click
 * reports the current hero id, which is null once cleared.
 */
using System;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class MineHeroElement : MonoBehaviour
	{
		public event Action<string> ButtonClick;

		[SerializeField]
		private Image _heroIcon;
		[SerializeField]
		private Image _heroPlacmentIcon;

		private Sprite _initialImage;

		public string HeroId { get; private set; }

		public void Init(string heroIconId, string heroId)
		{
			HeroId = heroId;
			_initialImage = _heroIcon.sprite;

			ResourceStorage.Instance.Get<Sprite>(heroIconId).GetAsset(sprite => OnSpriteLoaded(sprite, _heroIcon));

			_heroPlacmentIcon.gameObject.SetActive(true);
		}

		public void ClearHero()
		{
			HeroId = null;
			_heroIcon.sprite = _initialImage;

			_heroPlacmentIcon.gameObject.SetActive(false);
		}

		/// <summary>
		/// A null sprite keeps the current one; the scale is reset either way.
		/// </summary>
		private void OnSpriteLoaded(Sprite sprite, Image image)
		{
			if (sprite != null)
			{
				image.sprite = sprite;
			}

			image.transform.localScale = Vector3.one;
		}

		public void OnButtonClick()
		{
			if (ButtonClick != null)
			{
				ButtonClick(HeroId);
			}
		}

		private void OnDestroy()
		{
			ButtonClick = null;
		}



	}
}
