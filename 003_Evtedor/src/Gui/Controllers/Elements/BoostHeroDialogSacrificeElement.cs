/*
 * Shows one tile in the hero boost dialog. The tile is either a selectable consumable or hero that
 * can be sacrificed for experience, or a display-only tile built by InitDrumElement. Init chooses
 * the consumable or hero branch from the entry's runtime type. Every branch ends in InitCommon,
 * which sets the xp label and the rarity sprite and starts an icon load that OnIconLoaded
 * finishes. Clicking toggles Selected and passes the element to the selection callback. OnDestroy
 * releases the icon resource.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class BoostHeroDialogSacrificeElement : MonoBehaviour
    {
        private static readonly Color SelectedFrameColor = new Color32(245, 136, 9, 255);
        private static readonly Color UnselectedFrameColor = Color.white;

        [SerializeField]
        private Image _frameImage;

        [SerializeField]
        private GameObject _consumableContainer;

        [SerializeField]
        private Image _consumableImage;

        [SerializeField]
        private Image _heroImage;

        [SerializeField]
        private Image _rarityImage;

        [SerializeField]
        private Text _levelText;

        [SerializeField]
        private SpritesMap _sprites;

        [SerializeField]
        private SpecialButton _mainButton;

        [SerializeField] private HeroStarsProgressBar _heroStarsProgressBar;

        /// <summary>
        /// Called on each selection change with this element, so the owner can read Selected and
        /// Data.
        /// </summary>
        private Action<BoostHeroDialogSacrificeElement> _onSelect;

        /// <summary>
        /// The loader is kept so OnDestroy can dispose it, and the image it fills is kept with it.
        /// </summary>
        private IResource<Sprite> _iconLoader;
        private Image _iconImage;

        internal BoostHeroDialog.SacrificeEntry Data { get; private set; }
        public bool Selected { get; private set; }

        internal void Init(DataCenter dataCenter, Action<BoostHeroDialogSacrificeElement> onSelect, BoostHeroDialog.SacrificeEntry data)
        {
            Data = data;
            if (_mainButton != null)
            {
                _mainButton.SetButtonName(data.ButtonId);
            }

            // An entry of neither subtype leaves the visuals untouched, but its selection is still
            // reset below.
            var entryConsmable = data as BoostHeroDialog.SacrificeEntryConsmable;
            if (entryConsmable != null)
            {
                InitConsumable(dataCenter, entryConsmable.ConsumableId);
            }
            else
            {
                var entryHero = data as BoostHeroDialog.SacrificeEntryHero;
                if (entryHero != null)
                {
                    InitHero(dataCenter, entryHero.HeroId);
                }
            }

            // On the first Init the callback is still unset, so clearing the selection notifies no
            // one.
            SetSelected(false);

            _onSelect = onSelect;
        }

        private void InitConsumable(DataCenter dataCenter, string consumableId)
        {
            _heroImage.gameObject.SetActive(false);

            _consumableContainer.SetActive(true);

            var def = dataCenter.Defs.heroBoostConsumables[consumableId];

            InitCommon(def.smallIcon, def.exp, def.rarity, _consumableImage);
        }

        private void InitHero(DataCenter dataCenter, string heroId)
        {
            _heroImage.gameObject.SetActive(true);

            _consumableContainer.SetActive(false);

            var model = dataCenter.HeroesModel.Heroes[heroId];

            // A hero's xp comes from the model's CalculateSacrificeExp, while a consumable's comes
            // from its def.
            InitCommon(model.Def.smallIcon, model.CalculateSacrificeExp(), model.Def.rarity, _heroImage);
        }

        private void InitCommon(string icon, int exp, string rarity, Image image)
        {
            // Zero or negative xp leaves the label empty; drum tiles pass 0, so their label is
            // blank unless it is set afterwards.
            if (exp > 0)
            {
                _levelText.text = string.Format("+{0} xp", ((long)exp).SplitNumber());
            }
            else
            {
                _levelText.text = string.Empty;
            }

            // The rarity sprite is looked up by the key "rarity_" joined to the rarity string, for
            // example "rarity_epic".
            _rarityImage.sprite = _sprites.GetSprite("rarity_" + rarity);

            // The target image is stored before the request, because OnIconLoaded reads it
            // whenever the callback runs.
            _iconImage = image;
            _iconLoader = ResourceStorage.Instance.Get<Sprite>(icon);
            _iconLoader.GetAsset(OnIconLoaded);
        }

        /// <summary>
        /// Only the types "consumable", "hero" and "heroPart" are handled; any other type leaves
        /// the tile unchanged. Data and the selection callback are not set here.
        /// </summary>
        public void InitDrumElement(string type, string id, ISharedLogic sharedLogic, DataCenter dataCenter)
        {
            if (type == "consumable")
            {
                InitConsumable(dataCenter, id);
            }
            else if (type == "hero")
            {
                _heroImage.gameObject.SetActive(true);
                _consumableContainer.SetActive(false);

                var def = sharedLogic.Defs.heroes[id];

                InitCommon(def.smallIcon, 0, def.rarity, _heroImage);

                var boostDef = sharedLogic.Defs.heroBoost[def.rarity];
                // Passing maxFusionCount for both arguments shows the hero's star bar as full.
                _heroStarsProgressBar.Init(boostDef.maxFusionCount, boostDef.maxFusionCount);
            }
            else if (type == "heroPart")
            {
                _heroImage.gameObject.SetActive(true);
                _consumableContainer.SetActive(false);

                var def = sharedLogic.Defs.heroes[id];

                InitCommon(def.smallIcon, 0, def.rarity, _heroImage);
                // Replaces the empty xp label with the localized hero-part text.
                _levelText.text = Locale.TryGet("hero_part");
            }
        }

        private void OnIconLoaded(Sprite sprite)
        {
            _iconImage.sprite = sprite;
            _iconImage.SetNativeSize();
        }

        private void SetSelected(bool value)
        {
            Selected = value;
            _frameImage.color = !Selected ? UnselectedFrameColor : SelectedFrameColor;

            // The callback fires on every toggle, selecting or deselecting alike.
            if (_onSelect != null)
            {
                _onSelect(this);
            }
        }

        public void OnSelectClick()
        {
            SetSelected(!Selected);
        }

        /// <summary>
        /// Clearing the callback and disposing the loader releases the handler and the icon
        /// resource held by this tile.
        /// </summary>
        private void OnDestroy()
        {
            _onSelect = null;

            if (_iconLoader != null)
            {
                _iconLoader.Dispose();
                _iconLoader = null;
            }
        }
    }
}
