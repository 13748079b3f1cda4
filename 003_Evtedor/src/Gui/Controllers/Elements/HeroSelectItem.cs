/*
 * Drives one hero slot in a selection list. The slot can show an unowned hero (optionally at top
 * level and fusion), an owned hero with its current assignment badge, or an empty add-hero
 * placeholder. Each Init variant runs the base Init, fills the hero card, gives the blackout
 * overlay its own material and then sets the assignment badge. OnClick sends a tap to an alert
 * when the slot was disabled, to OnHero for an owned hero, or to OnAddHero otherwise. ShowInfo and
 * SpeedUpHero open dialogs through the GUI manager passed to Init, so Init must run before them.
 */
using System;
using Elravan.Gui;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils.GuiEffect;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroSelectItem : MarketElementBase, IChestInfoItem
    {
        [SerializeField] private SpecialButton _mainButton;

        [SerializeField] private RectTransform _heroBlock;
        [SerializeField] private RectTransform _emptyBlock;
        [SerializeField] private Text _emptyBlockText;

        [SerializeField] private Text _disabledText;

        [SerializeField] private GameObject _infoButton;

        [SerializeField] private Image _statusImage;
        [SerializeField] private Image _blackout;

        [SerializeField] private SpritesMap _spriteMap;
        [SerializeField] private HeroCardInfoMediator _heroInfo;

        private ISharedLogic _sharedLogic;
        private DataCenter _dataCenter;
        private HeroModel _hero;

        /// <summary>
        /// Assignment of the owned hero as returned by the heroes model. It stays null for slots
        /// built by the unowned Init, which leaves the badge hidden.
        /// </summary>
        private HeroActionData _heroActionData;

        private bool _showButtons;

        /// <summary>
        /// Set by Disable; while it is non-null, OnClick only shows this text as an alert.
        /// </summary>
        private string _disableReason;

        /// <summary>
        /// Passed through to the info dialog; null unless the owned Init supplied one.
        /// </summary>
        private string _replaceHero;

        public event Action<string, HeroActionData> OnHero;
        public event Action OnAddHero;

        public string HeroId { get; private set; }

        /// <summary>
        /// Shortcut that shows the hero at its top level and fusion count.
        /// </summary>
        public void Init(ISharedLogic sharedLogic, GuiManager guiManager, string defId )
        {
            Init(sharedLogic, guiManager, defId, true);
        }

        public Transform Transform { get { return transform; } }


        public void Init(ISharedLogic sharedLogic, GuiManager guiManager, string heroId, bool maxLevel = false )
        {
            Init(guiManager);
            _sharedLogic = sharedLogic;
            HeroId = heroId;

            _emptyBlock.gameObject.SetActive(false);
            _heroBlock.gameObject.SetActive(true);
            _infoButton.SetActive(false);
          

            // Levels are zero-based, so the last index is the top level. With 10 entries in levels
            // the card shows level 9, together with maxFusionCount fusions.
            if (maxLevel)
            {
                var unitDef = _sharedLogic.Defs.heroes[HeroId];
                var rarityDef = _sharedLogic.Defs.heroBoost[unitDef.rarity];
                var level = rarityDef.levels.Length - 1;
                var fusion = rarityDef.maxFusionCount;
                _heroInfo.InitUnownedHero(_sharedLogic, HeroId, level, fusion);
            }
            else
            {
                // Otherwise the card starts from level 0 with no fusions.
                _heroInfo.InitUnownedHero(_sharedLogic, HeroId, 0,0);
            }

            CopyBlackoutMaterial();

            InitHeroActionData();
        }

        /// <summary>
        /// Gives the overlay a private clone of its material, so SetColor in Blackout tints only
        /// this item and not every image that uses the same material.
        /// </summary>
        private void CopyBlackoutMaterial()
        {
            if (_blackout != null)
            {
                var mat = Instantiate(_blackout.material) as Material;
                mat.name = _blackout.material + "_COPY";
                _blackout.material = mat;
            }
        }

        /// <summary>
        /// Sets up an owned hero, so heroDefId must be a key of HeroesModel.Heroes. The button's
        /// tutorial name is HeroButton- followed by the id.
        /// </summary>
        public void Init(ISharedLogic sharedLogic, GuiManager guiManager, DataCenter dataCenter, string heroDefId, bool showButtons = true, string replaceHero = null, HeroActionType? heroActionType = null)
        {
            Init(guiManager);

            _replaceHero = replaceHero;
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            HeroId = heroDefId;
            _hero = _dataCenter.HeroesModel.Heroes[HeroId];
            _mainButton.TutorialName = "HeroButton-" + HeroId;

            _heroActionData = _dataCenter.HeroesModel.GetHeroAction(HeroId);

            // An explicit action type overrides Type on the object GetHeroAction returned, and the
            // badge drawn below reflects it.
            if (heroActionType.HasValue)
            {
                _heroActionData.Type = heroActionType.Value;
            }
                

            _showButtons = showButtons;

            _emptyBlock.gameObject.SetActive(false);
            _heroBlock.gameObject.SetActive(true);
            // Only the info button depends on showButtons.
            if (!_showButtons)
            {
                _infoButton.gameObject.SetActive(false);
            }

            _heroInfo.InitOwnedHero(_sharedLogic, _dataCenter, _hero.Id);

            CopyBlackoutMaterial();

            InitHeroActionData();
            UpdateStatusIcon();
        }

        /// <summary>
        /// Turns the slot into the placeholder. Hero fields keep whatever an earlier Init set, so
        /// OnClick reaches OnAddHero only when no owned hero was set.
        /// </summary>
        public void InitAddHero()
        {
            _heroBlock.gameObject.SetActive(false);
            _emptyBlock.gameObject.SetActive(true);
            _emptyBlockText.text = Locale.TryGet("add_hero");
        }

        public void Clear()
        {
            _heroInfo.Clear();
        }

        /// <summary>
        /// Drops all subscribers so the destroyed item no longer references listening controllers.
        /// </summary>
        public void OnDestroy()
        {
            OnHero = null;
            OnAddHero = null;
        }

        /// <summary>
        /// Clears the badge first, so a slot with no action data, or with a type other than Base,
        /// Squad or Mine, ends up without a badge.
        /// </summary>
        private void InitHeroActionData()
        {
            _statusImage.sprite = null;
            _statusImage.gameObject.SetActive(false);
 
                
            if (_heroActionData != null)
            {
                switch (_heroActionData.Type)
                {
                    case (HeroActionType.Base):
                        _statusImage.gameObject.SetActive(true);
                        _statusImage.sprite = _spriteMap.GetSprite("base");
                        break;
                    case (HeroActionType.Squad):
                        _statusImage.gameObject.SetActive(true);
                        _statusImage.sprite = _spriteMap.GetSprite("squad");
                        break;
                    case (HeroActionType.Mine):
                        _statusImage.gameObject.SetActive(true);
                        _statusImage.sprite = _spriteMap.GetSprite("mines");
                        break;
                }
            }
        }

        /// <summary>
        /// A disable reason wins over everything else. An owned hero raises OnHero with its current
        /// action data and is then marked via Touch. Without an owned hero, the tap goes to
        /// OnAddHero if anyone listens.
        /// </summary>
        public void OnClick()
        {
            if (_disableReason != null)
            {
                _guiManager.ShowAlert(_disableReason);
                return;
            }
            
            if (_hero != null)
            {
                if (OnHero != null)
                {
                    OnHero(HeroId, _heroActionData);
                }

                _hero.Touch();
            }
            else if (OnAddHero != null)
            {
                OnAddHero();
            } 
        }

        public void ShowInfo()
        {
            var d = _guiManager.Show<InfoHeroDialog>();

            d.Init(HeroId, _sharedLogic.Data.self.heroes.Values, true, _replaceHero);
        }

        public void SpeedUpHero()
        {
            GuiManagerTools.ShowHeroSpeedupDialog(_guiManager, _hero);
        }

        /// <summary>
        /// Stores the reason for OnClick, shows it on the item and desaturates the whole object.
        /// </summary>
        public void Disable(string reason)
        {
            _disableReason = reason;
            _disabledText.text = reason;
            _disabledText.gameObject.SetActive(true);

            GuiEffect.Desaturate(gameObject);
        }

        /// <summary>
        /// Any positive value shows the overlay with that alpha in the material's _Color; for
        /// example, 0.4 gives a white tint at 40 percent opacity. Zero or less hides the overlay.
        /// </summary>
        public void Blackout(float blackout)
        {
            if (blackout > 0)
            {
                _blackout.gameObject.SetActive(true);
                _blackout.material.SetColor("_Color", new Color(1f, 1f, 1f, blackout));
                return;
            }
            
            _blackout.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the new marker only for an owned hero that reports IsNew; slots without an owned
        /// hero hide it.
        /// </summary>
        protected override void UpdateStatusIcon()
        {
            if (_hero != null && _hero.IsNew())
            {
                _statusIcon.enabled = true;
                _statusIcon.sprite = _spriteMap.GetSprite("status_new");
            }
            else
            {
                _statusIcon.enabled = false;
            }
        }
    }
}
