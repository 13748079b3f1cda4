/*
 * Row in an offer's reward list that shows a hero, a builder, a chest or a boost consumable. Every
 * variant goes through Init, which fills the title and description, sets the row height and shows
 * the detailed or short layout. The variants then enable their own child objects, icon and count.
 * Hero and builder rows are always detailed.
 */
using Elravan.Locale;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class OfferRewardItem : MonoBehaviour
	{
		[SerializeField]
		private GameObject _detailed;
		[SerializeField]
		private GameObject _short;
		[SerializeField]
		private LayoutElement _layout;

		// hero start
		[SerializeField]
		private Image _heroIcon;
		[SerializeField]
		private Image _rarityIcon;
		[SerializeField]
		private HeroStarsProgressBar _heroStars;
		// hero end

		[SerializeField]
		private Image _detailedIcon;
		[SerializeField]
		private Image _shortIcon;
		[SerializeField]
		private Text _detailedTitle;
		[SerializeField]
		private Text _detailedDesc;
		[SerializeField]
		private Text _shortDesc;

		[SerializeField]
		private Text _textCountShort;
		[SerializeField]
		private Text _textCountDetailed;

		[SerializeField]
		private SpritesMap _raritySprites;

		/// <summary>
		/// The star bar gets the maximum fusion count for the hero's rarity from the defs, and the
		/// fusion counter from the boost, or 0 without a boost.
		/// </summary>
		public void InitHero(HeroDef hero, Evtedor.SharedLogic.ISharedLogic logic, HeroBoostData boost, string titleId, string descId)
		{
			Init(true, titleId, descId);
			_detailed.transform.FindChild("Hero").gameObject.SetActive(true);
			int fusionCounter = boost == null ? 0 : boost.fusionCounter;
			_heroStars.Init(logic.Defs.heroBoost[hero.rarity].maxFusionCount, fusionCounter);
			// Takes the sprite from Asset at once rather than through a callback.
			_heroIcon.sprite = ResourceStorage.Instance.Get<Sprite>(hero.smallIcon).Asset;
			_rarityIcon.sprite = _raritySprites.GetSprite(hero.rarity);
		}

		public void InitBuilder(string titleId, string descId)
		{
			Init(true, titleId, descId);
			_detailedTitle.color = new Color(0.8f, 0.2f, 0.1f);
			_detailed.transform.FindChild("Builder").gameObject.SetActive(true);
		}

		public void InitChest(ChestDef chest, bool detailed, string titleId, string descId, int count)
		{
			Init(detailed, titleId, descId);
			InitIcon(detailed, chest.icon);
			SetCount(detailed, count);
		}

		/// <summary>
		/// Detailed rows are 148 high and show a title; short rows are 84 high and show only a
		/// description.
		/// </summary>
		public void Init(bool detailed, string titleId, string descId)
		{
			if (detailed)
			{
				SetText(_detailedTitle, titleId);
			}
			SetText(detailed ? _detailedDesc : _shortDesc, descId);

			_layout.preferredHeight = _layout.minHeight = detailed ? 148 : 84;
			_detailed.SetActive(detailed);
			_short.SetActive(!detailed);
		}

		/// <summary>
		/// A null or empty text id hides the text object instead of writing to it.
		/// </summary>
		private void SetText(Text textItem, string textId)
		{
			if (string.IsNullOrEmpty(textId))
			{
				textItem.gameObject.SetActive(false);
				return;
			}
			textItem.text = Locale.TryGet(textId);
		}

		public void InitBoostConsumable(HeroBoostConsumableDef mat, bool detailed, string titleId, string descId, int count)
		{
			Init(detailed, titleId, descId);
			InitIcon(detailed, mat.smallIcon);
			SetCount(detailed, count);
		}

		/// <summary>
		/// Only positive counts are shown, as x followed by the number, for example x3; a count of
		/// zero or less hides the text.
		/// </summary>
		private void SetCount(bool detailed, int count)
		{
			var img = detailed ? _textCountDetailed : _textCountShort;
			if (count > 0)
			{
				img.gameObject.SetActive(true);
				img.text = string.Format("x{0}", count);
			}
			else
			{
				img.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the icon of the chosen layout and sets it to the sprite already held for iconId.
		/// </summary>
		private void InitIcon(bool detailed, string iconId)
		{
			var img = detailed ? _detailedIcon : _shortIcon;
			img.gameObject.SetActive(true);
			var resource = ResourceStorage.Instance.Get<Sprite>(iconId);
			img.sprite = resource.Asset;
		}
	}
}
