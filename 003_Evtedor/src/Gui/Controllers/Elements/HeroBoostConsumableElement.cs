/*
 * Shows a hero boost consumable as a market element. It sets the icon, localized name and
 * description, and rarity sprite, plus an optional count and an optional blackout overlay. Init by
 * def id looks up the definition and does nothing when the id is unknown. Init with a def loads
 * the icon asynchronously and gives the overlay its own copy of the material, so Blackout can
 * change the alpha without touching the shared material. Clicked is raised by OnClicked and
 * cleared on destroy.
 */
using Elravan.Common;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using System;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Elements
{
	public class HeroBoostConsumableElement : MarketElementBase, IChestInfoItem
	{
		[SerializeField]
		private Image _icon;
		[SerializeField]
		private Text _name;
		[SerializeField]
		private Text _desc;
		[SerializeField]
		private Image _rarity;
		[SerializeField]
		private Counter _counter;

		[SerializeField]
		private Image _blackout;
		[SerializeField]
		private SpritesMap _spritesMap;

		public event Action Clicked;

		public void Init(ISharedLogic sharedLogic, GuiManager guiManager, string defId)
		{
			if (sharedLogic.Defs.heroBoostConsumables.ContainsKey(defId))
			{
				// This path always shows a count of 0.
				Init(sharedLogic.Defs.heroBoostConsumables[defId],0);
            }

		}
		public Transform Transform { get { return transform; } }
		public void Blackout(float blackout)
		{
			// A positive value shows the overlay with that value as its alpha; zero or a negative
			// value hides the overlay.
			if (blackout > 0)
			{
				_blackout.gameObject.SetActive(true);
				_blackout.material.SetColor("_Color", new Color(1, 1, 1, blackout));

			}
			else
			{
				_blackout.gameObject.SetActive(false);
			}
		}

		public void Init(HeroBoostConsumableDef def, int count)
		{
			var loader = ResourceStorage.Instance.Get<Sprite>(def.icon);
			// The icon is applied in the callback, once the sprite is available.
			loader.GetAsset((Sprite sprite) =>
			{
				_icon.sprite = sprite;
				_icon.SetNativeSize();
			});

			_name.text = Locale.TryGet(def.name);
			// The description string is formatted with def.exp as its argument.
			_desc.text = Locale.TryGet(def.desc, def.exp);
			_rarity.sprite = _spritesMap.GetSprite(def.rarity);
			if (_blackout != null)
			{
				// Copying the material keeps the SetColor in Blackout local to this element.
				var m = Instantiate(_blackout.material) as Material;
				m.name = _blackout.material + "_COPY";
				_blackout.material = m;
			}
			if (_counter != null)
				_counter.SetValue(count);
		}

		private void OnDestroy()
		{
			Clicked = null;
		}

		public void OnClicked()
		{
			if (Clicked != null)
				Clicked();
		}
	}
}
