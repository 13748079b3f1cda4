/*
 * Builds one market tile for a map item and shows whether that item can be built. The public Init
 * works out the cost, the missing resources, the item count and limit, and whether the limit is
 * reached. It then hands the missing resources to the private Init, which fills the name,
 * description and icon and picks the locked or normal block. InitCleaner does the same for an
 * upgrade priced by level. In the carrier game state, costs and headquarters level come from the
 * clan, otherwise from the player. After either path the base class sets the status icon, and
 * OnClick raises Clicked with this tile.
 */
using System;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Models;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class MarketElement : MarketElementBase
	{
		/// <summary>
		/// Raised by OnClick with this tile; cleared in OnDestroy.
		/// </summary>
		public Action<MarketElement> Clicked;
		public RectTransform Rect;

		[SerializeField] private Text _nameText;
		[SerializeField] private Text _descText;
		[SerializeField] private Text _countText;
		[SerializeField] private Text _limitText;
		[SerializeField] private Text _lockedText;
		[SerializeField] private Text _durationText;
		[SerializeField] private GameObject _durationBlock;
		[SerializeField] private Image _image;
		[SerializeField] private Image _infoBlock;
		[SerializeField] private Material _desaturateMaterial;
		[SerializeField] private RectTransform _normalBlock;
		[SerializeField] private RectTransform _lockedBlock;
		/// <summary>
		/// Cost slots, filled in order from the sorted cost entries; slots beyond the number of
		/// entries are hidden.
		/// </summary>
		[SerializeField] private ProgressValue[] _resources;
		[SerializeField] private Evtedor.Tutorial.SpecialButton _curButton;
		[SerializeField] private SpritesMap _spritesMap;

		[SerializeField] private Color _frameLockedColor = Color.gray;
		[SerializeField] private Color _infoBlockLockedColor = Color.gray;
		[SerializeField] private Color _nameLockedColor = Color.black;
		[SerializeField] private Color _nameLockedEffectColor = Color.gray;
		[SerializeField] private Color _descLockedColor = Color.black;
		[SerializeField] private Color _imageLockedColor = Color.gray;
		[SerializeField] private Color _costLockedColor = Color.gray;
		[SerializeField] private Color _costLockedEffectColor = Color.black;
		/// <summary>
		/// Position of the first cost slot and the step between slots, used by CalcResPos.
		/// </summary>
		[SerializeField] private Vector2 _startResPos = Vector2.zero;
		[SerializeField] private Vector2 _resPosOffset = Vector2.zero;

		private DataCenter _dataCenter;
		private int _itemsCount;
		private int _itemsLimit;
		/// <summary>
		/// Headquarters level needed to allow one more item than the current limit.
		/// </summary>
		private int _requiredHeadquartersLevel;
		private int _curHeadquartersLevel;

		public string DefId { get; private set; }
		public MapItemDef Def { get; private set; }
		public PlayerResources Cost { get; private set; }
		/// <summary>
		/// True when the item count has reached its limit, or, for a cleaner, when the headquarters
		/// level is too low for the next upgrade.
		/// </summary>
		public bool Locked { get; private set; }
		/// <summary>
		/// Returns whatever text the locked view last wrote.
		/// </summary>
		public string LockedInfo => _lockedText.text;

		public void Init(string defId, MapItemDef def, DataCenter dataCenter, GuiManager guiManager)
		{
			Init(guiManager);

			Def = def;
			DefId = defId;
			_dataCenter = dataCenter;

			PlayerResources deficitResources;
			if (GameStateManager.GameState.IsCarrier)
			{
				Cost = DefTools.GetClanBuildCost(def);
				_dataCenter.ClanManager.Resources.IsEnough(Cost, out deficitResources);
			}
			else
			{
				var mineDef = def as MineDef;
				// Only mines take a research level into the cost; other items are priced at level
				// 0.
				int level = mineDef == null ? 0 : _dataCenter.ResearchModel.GetMineLevel(defId);
				Cost = DefTools.GetBuildCost(def, level);
				_dataCenter.PlayerModel.IsResourcesEnough(Cost, out deficitResources);
			}

			_itemsCount = _dataCenter.MapModel.GetMapItemsCount(def.type);
			_itemsLimit = _dataCenter.MapModel.GetMapItemsLimit(def.type);
			// Asks for the level that unlocks limit + 1 items, the next step beyond the current
			// cap.
			_requiredHeadquartersLevel = _dataCenter.MapModel.GetRequiredHeadquartersLevel(def.type, _itemsLimit + 1);
			// For example, 5 items with a limit of 5 lock the tile.
			Locked = _itemsCount >= _itemsLimit;

			Init(deficitResources);
		}

		/// <summary>
		/// Must run after Def, DefId, Cost, Locked and the count fields are set, because every
		/// branch below reads them.
		/// </summary>
		private void Init(PlayerResources deficitResources)
		{
			// Read before the view is chosen, because InitLockView compares it with the required
			// level.
			if (GameStateManager.GameState.IsCarrier)
			{
				_curHeadquartersLevel = _dataCenter.MapModel.HeadquartersModel.Level;
			}
			else
			{
				_curHeadquartersLevel = _dataCenter.MapModel.HeadquartersLevel;
			}

			_curButton.TutorialName = DefId;
			_nameText.text = Locale.TryGet(Def.name);
			_descText.text = Locale.TryGet(Def.shortDesc);
			// The sprite is applied in the callback, and the image is enabled only once it has a
			// sprite.
			ResourceStorage.Instance.Get<Sprite>(Def.icon).GetAsset(sprite =>
			{
				_image.sprite = sprite;
				_image.enabled = true;
			});

			_normalBlock.gameObject.SetActive(!Locked);
			_lockedBlock.gameObject.SetActive(Locked);

			if (Locked)
			{
				InitLockView();
			}
			else
			{
				InitNormalView(deficitResources);
			}

			// Runs last, so that the base class looks this tile up by its Def.name and market
			// type.
			UpdateStatusIcon();
		}

		/// <summary>
		/// Sets the tile up as the upgrade of a cleaner. The cost is the clan upgrade cost at the
		/// current level, and count and limit show level + 1 out of the number of levels. The tile
		/// locks when the current level's upgrade needs a higher clan headquarters level.
		/// </summary>
		public void InitCleaner(string defId, MapItemDef def, DataCenter dataCenter, GuiManager guiManager, CarrierCleanerModel carrierCleanerModel)
		{
			Init(guiManager);

			Def = def;
			DefId = defId;
			_dataCenter = dataCenter;

			Cost = DefTools.GetClanUpgradeCost(carrierCleanerModel.Def, carrierCleanerModel.Level);
			PlayerResources resources;
			_dataCenter.ClanManager.Resources.IsEnough(Cost, out resources);

			// For example, level 2 of a 4-level def shows 3/4.
			_itemsCount = carrierCleanerModel.Level + 1;
			_itemsLimit = def.levels.Length;
			_requiredHeadquartersLevel = _dataCenter.MapModel.GetRequiredHeadquartersLevel(def.type, _itemsLimit + 1);


			ResourceStorage.Instance.Get<Sprite>(Def.icon).GetAsset(sprite =>
			{
				_image.sprite = sprite;
				_image.enabled = true;
			});

			_curHeadquartersLevel = _dataCenter.MapModel.HeadquartersModel.Level;
			Locked = false;
			if (carrierCleanerModel.Def.levels[carrierCleanerModel.Level].upgrade.restriction.headquarterLevel > _curHeadquartersLevel)
			{
				Locked = true;
				// Init sees Locked and writes the generic locked text first; the lines below
				// replace it with the cleaner's own requirement.
				Init(resources);
				_normalBlock.gameObject.SetActive(!Locked);
				_lockedBlock.gameObject.SetActive(Locked);

				var info = Locale.TryGet("clanheadquarters_upgrade_required");
				// Shows the restriction's headquarters level plus one.
				info = string.Format(info, carrierCleanerModel.Def.levels[carrierCleanerModel.Level].upgrade.restriction.headquarterLevel + 1);
				_lockedText.text = info;

				DesaturateItem();
			}
			else
			{
				Init(resources);
			}
		}

		public void OnClick()
		{
			if (Clicked != null)
			{
				Clicked(this);
			}
		}

		/// <summary>
		/// Writes the reason for the lock and greys out the tile.
		/// </summary>
		private void InitLockView()
		{
			// When the levels are equal, the maximum-reached text is shown. Any other level shows
			// the upgrade text with the required level plus one; for example, a required level of
			// 3 shows 4.
			if (_curHeadquartersLevel == _requiredHeadquartersLevel)
			{
				var info = Locale.TryGet("maximum_buildings_reached_info");
				_lockedText.text = info;
			}
			else
			{
				var info = 
					GameStateManager.GameState.IsCarrier ?
					Locale.TryGet("clanheadquarters_upgrade_required") :
					Locale.TryGet("headquarters_upgrade_required");

				info = string.Format(info, _requiredHeadquartersLevel + 1);
				_lockedText.text = info;
			}

			DesaturateItem();
		}

		/// <summary>
		/// Switches the name, description, frame, info block and icon to the locked colors and
		/// gives the three images the desaturating material. Each part that is unset is skipped.
		/// </summary>
		private void DesaturateItem()
		{
			if (_nameText != null)
			{
				_nameText.color = _nameLockedColor;
				_nameText.GetComponent<Outline>().effectColor = _nameLockedEffectColor;
			}

			if (_descText != null)
			{
				_descText.color = _descLockedColor;
			}

			Image frame = GetComponent<Image>();
			if (frame != null)
			{
				frame.color = _frameLockedColor;
				frame.material = _desaturateMaterial;
			}

			if (_infoBlock != null)
			{
				_infoBlock.color = _infoBlockLockedColor;
				_infoBlock.material = _desaturateMaterial;
			}

			if (_image != null)
			{
				_image.color = _imageLockedColor;
				_image.material = _desaturateMaterial;
			}

		}


		/// <summary>
		/// Fills the cost slots and shows in the locked cost colors every cost whose resource key
		/// also appears in the deficit. Then shows the count, the limit and the build time.
		/// </summary>
		private void InitNormalView(PlayerResources deficitResources = null)
		{
			var costs = Cost.GetDataSorted();
			for (var i = 0; i < _resources.Length; i++)
			{
				var res = _resources[i];
				res.gameObject.SetActive(costs.Count > i);
				if (!res.gameObject.activeSelf)
				{
					continue;
				}

				res.SetValue(costs[i].Value, false);
				res.SetPos(CalcResPos(i, costs.Count));
				res.SetIcon(_spritesMap.GetSprite(costs[i].Key));
				// With no deficit, every cost keeps its normal color.
				if (deficitResources == null)
				{
					continue;
				}

				if (!deficitResources.GetData().ContainsKey(costs[i].Key))
				{
					continue;
				}

				if (res.Text == null)
				{
					continue;
				}

				res.Text.color = _costLockedColor;
				var textOutline = res.Text.GetComponent<Outline>();
				if (textOutline != null)
				{
					textOutline.effectColor = _costLockedEffectColor;
				}
			}

			if (_countText != null)
			{
				_countText.text = _itemsCount.ToString();
			}

			if (_limitText != null)
			{
				_limitText.text = "/" + _itemsLimit;
			}

			if (Def.buildDuration.HasValue)
			{
				_durationText.text = Converter.MsToFormatedString(Def.buildDuration.Value, false);
			}

			// The duration block is hidden when the def has no build time.
			_durationBlock.SetActive(Def.buildDuration.HasValue);
		}

		/// <summary>
		/// Places slot curNum of maxCnt so that the slots center on the middle of a three-slot
		/// column: y = start + offset × (3 − maxCnt) / 2 + curNum × offset. With an offset of 10,
		/// three costs sit at 0, 10 and 20, one cost sits at 10, and two costs sit at 5 and 15. x
		/// stays at the start position.
		/// </summary>
		private Vector2 CalcResPos(int curNum, int maxCnt)
		{
			return new Vector2
			{
				x = _startResPos.x,
				y = _startResPos.y + (3 * _resPosOffset.y / 2f) - maxCnt * _resPosOffset.y / 2f + curNum * _resPosOffset.y
			};
		}

		private void OnDestroy()
		{
			// Drops the subscribers so that the destroyed tile keeps no references to them.
			this.Clicked = null;
		}

		/// <summary>
		/// The name and market type identify this item to the market manager for the new and
		/// limited-time status.
		/// </summary>
		protected override string GetMarketManagerName()
		{
			return Def.name;
		}

		protected override MarketType GetMarketManagerType()
		{
			return MarketManager.GetType(Def.marketType);
		}
	}
}
