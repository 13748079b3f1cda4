/*
 * Shows a hero card fragment: the hero icon loaded asynchronously, a rarity sprite, and an
 * "x<count>" label colored by count thresholds. The icon loader is kept so OnDestroy can dispose
 * it.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Elements
{
	/// <summary>
	/// A count threshold and the label color to use once the count reaches it.
	/// </summary>
	[System.Serializable]
	public class HeroCardFragmentCountColor
	{
		public int Min;
		public Color Color;
	}

	public class HeroCardFragment : MonoBehaviour
	{
		[SerializeField]
		private Image _heroImage;
		[SerializeField]
		private Image _rarityImage;
		[SerializeField]
		private SpritesMap _sprites;
		[SerializeField]
		private Text _countText;
		[SerializeField]
		private HeroCardFragmentCountColor[] _colors;

		private IResource<Sprite> _heroImageLoader;

		public void Init(HeroDef heroDef, int count)
		{
			_heroImageLoader = ResourceStorage.Instance.Get<Sprite>(heroDef.icon);
			_heroImageLoader.GetAsset((sprite) =>
			{
				_heroImage.sprite = sprite;
			});
			_rarityImage.sprite = _sprites.GetSprite("rarity_" + heroDef.rarity);
			var countShown = false;
			// Each entry is checked in array order, so the last one whose Min is met decides the
			// color. With Mins 1 and 5 and a count of 7, the second color applies. If no Min is
			// met (e.g. count 0 with a smallest Min of 1), the label is hidden.
			foreach (var colorData in _colors)
			{
				if (count >= colorData.Min)
				{
					countShown = true;
					_countText.color = colorData.Color;
				}
			}
			_countText.text = "x" + count;
			_countText.gameObject.SetActive(countShown);
		}

		private void OnDestroy()
		{
			if (_heroImageLoader != null)
			{
				_heroImageLoader.Dispose();
				_heroImageLoader = null;
			}
		}
	}
}
