/*
 * A premium-market tile that can show one of four kinds of goods: an in-app product, a chest
 * (free, unique free or paid), a buff, or a builder. Each Init method fills the shared labels,
 * icons and price element for its kind and stores the id or model that OnClick later uses to pick
 * which event to raise. UpdateStatusIcon overrides the base to show a discount badge and a
 * countdown while the current sale covers this chest or product. Ticks scheduled for free or
 * limited chests are cancelled on each chest re-init and on destroy, and Dispose detaches the
 * payments handler.
 */
using lanvetor.evtedor.defData;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Payments;
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Models;
using Elravan.Gui;
using Evtedor.Tutorial;
using Elravan.Resources;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PremiumElement : MarketElementBase, System.IDisposable
	{
		public event System.Action<string> InAppClicked;
		public event System.Action<PremiumElement, string> ChestClicked;
		public event System.Action<System.Collections.Generic.KeyValuePair<string, BuffDef>> BuffClicked;
		public event System.Action<BuildersBaseModel> BuilderClicked;

		[SerializeField]
		private SpecialButton _mainButton;

		[SerializeField]
		private Button _infoButton;

		[SerializeField]
		private Image _itemIcon;

		[SerializeField]
		private Image _inappIcon;

		[SerializeField]
		private GameObject _bonusObject;

		[SerializeField]
		private Text _bonusText;

		[SerializeField]
		private RectTransform _topTextLayoutTransform;

		[SerializeField]
		private Text _topText;

		[SerializeField]
		private Text _saleText;

		[SerializeField]
		private Text _bottomText;

		[SerializeField]
		private Text _smallBottomText;

		[SerializeField]
		private Color _topColor;

		[SerializeField]
		private Color _bottomColor;

		[SerializeField]
		private PremiumItemPriceElement _priceElement;

		[SerializeField]
		private PremiumItemPriceElement _smallTimerElem;

		private Evtedor.SharedLogic.ISharedLogic _logic;

		private PaymentManager _payments;

		private ChestDef _chestDef;

		private string _chestId;

		private bool _freeChest;

		private string _productId;

		private InAppItem _inAppItem;

		private System.Collections.Generic.KeyValuePair<string, BuffDef>? _buff;

		private Elravan.Common.ITickEvent _freeChestTick;

		private Elravan.Common.ITickEvent _limitedChestTick;

		private BuildersBaseModel _buildersBaseModel;

		public SpecialButton MainButton
		{
			get { return _mainButton; }
		}

		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, the fallback runs when there is no logic, or
		/// when neither a product nor a chest id is set.
		/// </summary>
		protected override void UpdateStatusIcon()
		{
			if (_logic == null || _productId == null && _chestId == null)
			{
				base.UpdateStatusIcon();
				return;
			}

			var time = _logic.TimeProvider.GetTime();

			var sale = _logic.Queries.GetCurrentSale(time);
			if (sale != null)
			{
				var isChest = _chestId != null && sale.chests != null && sale.chests.ContainsKey(_chestId);
				// Sale product values are keyed by the def id mapped from the store product id,
				// not by the store id itself.
				var isProdValue = _productId != null && sale.productValues != null && sale.productValues.ContainsKey(_logic.Defs.products[_productId]);
				if (isChest || isProdValue)
				{
					_statusIcon.enabled = true;
					_statusIcon.sprite = _icons.GetSprite("status_discount");

					_smallTimerElem.gameObject.SetActive(true);
					// Remaining time is start + duration - now, clamped so an ended sale shows
					// zero. Example: start 1000, duration 500, now 1200 gives 300, which InitTime
					// treats as milliseconds.
					_smallTimerElem.InitTime("TimeBlue", System.Math.Max((long) (sale.startTime - time + sale.duration), 0L));
					return;
				}
			}

			base.UpdateStatusIcon();
		}

		/// <summary>
		/// Call this once per tile. The store price shows "Wait" until payments are ready, then
		/// OnPaymentsInited fills it in.
		/// </summary>
		public void InitInApp(Evtedor.SharedLogic.ISharedLogic logic, PaymentManager payments, string productId, Evtedor.Gui.GuiManager guiManager)
		{
			Init(guiManager);

			_logic = logic;
			_productId = productId;
			_payments = payments;
			_itemIcon.enabled = false;

			var pId = _logic.Defs.products[_productId];
			var productValue = _logic.Defs.productValues[pId];

			var sale = _logic.Queries.GetCurrentSale(_logic.TimeProvider.GetTime());
			if (sale != null && sale.productValues != null && sale.productValues.ContainsKey(pId))
			{
				// On sale, the top label shows the sale amount of "real" and the sale label shows
				// the regular amount.
				_topText.text = sale.productValues[pId].resources["real"].ToString();
				_saleText.gameObject.SetActive(true);
				_saleText.text = productValue.resources["real"].ToString();
			}
			else
			{
				_saleText.gameObject.SetActive(false);
				var main = productValue.resources["real"];
				string topString;
				if (productValue.bonus != null)
				{
					_bonusObject.SetActive(true);
					// With a bonus, the top label shows the base amount and the bonus is shown
					// apart. Example: 110 with bonus 10 shows "100" and "+ 10".
					_topTextLayoutTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _topTextLayoutTransform.rect.width/2f);
					var bonus = productValue.bonus["real"];
					topString = (main - bonus).ToString();
					_bonusText.text = "+ " + bonus;
				}
				else
				{
					topString = main.ToString();
				}

				_topText.text = topString;
			}
			_inappIcon.sprite = ResourceStorage.Instance.Get<Sprite>(productValue.icon).Asset;
			_inappIcon.SetNativeSize();

			_bottomText.text = Locale.TryGet(pId + "_name");

			// The GameObject name becomes the def id, which GetMarketManagerName returns.
			name = _logic.Defs.products[productId];

			if(_payments.Inited)
				OnPaymentsInited();
			else
			{
				// Removing the handler before adding it keeps repeated calls from stacking
				// handlers.
				_payments.InitComplete -= OnPaymentsInited;
				_payments.InitComplete += OnPaymentsInited;
				_priceElement.InitCommon("Wait", string.Empty);
			}
			UpdateStatusIcon();
		}

		private void OnPaymentsInited()
		{
			// If the store has no item with this id, the price stays at "Wait" and _inAppItem
			// stays null, so OnClick raises no InAppClicked.
			_inAppItem = _payments.InAppItems.FirstOrDefault(item => item.ProductId == _productId);
			if (_inAppItem == null)
				return;

			_priceElement.InitCommon("Real", _inAppItem.PriceLabel);
		}

		/// <summary>
		/// Returns the free chest's id. When the chest is not yet free, a tick at the next free
		/// time re-runs this method. InitChestItem cancels the previous tick before the new one is
		/// added, so the tick does not cancel itself.
		/// </summary>
		public string InitFreeChestItem(Evtedor.Gui.GuiManager guiManager, Evtedor.SharedLogic.ISharedLogic logic, Evtedor.DataCenter dataCenter)
		{
			name = "free_chest";
			_freeChest = true;

			var chestId = logic.Queries.GetFreeChestId();
			// With no stored free-chest state, the first regular reward (index 0) is used.
			var rewardIndex = logic.Data.self.freeChest == null || logic.Data.self.freeChest.regular == null ? 0 : logic.Data.self.freeChest.regular.idx;

			InitChestItem(logic, guiManager, logic.Defs, chestId);

			var nowTime = logic.TimeProvider.GetTime();
			var nextFreeTime = logic.Queries.GetFreeChestTime();

			if (nowTime >= nextFreeTime)
				_priceElement.InitCommon("Free", Locale.TryGet("free"));
			else
			{
				_priceElement.InitTime("Time", (long) nextFreeTime - nowTime, Locale.TryGet("chest_next_free"));
				_freeChestTick = logic.GlobalTicks.AddAt(nextFreeTime);
				_freeChestTick.Complete += () => InitFreeChestItem(guiManager, logic, dataCenter);
			}

			var chestReward = logic.Queries.GetRegularChestReward(rewardIndex);
			var claimCount = logic.Data.self.freeChest == null || logic.Data.self.freeChest.regular == null ? 0 : logic.Data.self.freeChest.regular.claimCount;

			// The claim counter appears only when the reward allows more than one claim per day.
			// It is filled with the claim count and the daily limit.
			if (chestReward.timeoutType.daily != null && chestReward.timeoutType.daily.count > 1)
			{
				_smallBottomText.gameObject.SetActive(true);
				_smallBottomText.text = Locale.TryGet("free_chest_item_counter", claimCount, chestReward.timeoutType.daily.count);
			}
			
			return chestId;
		}

		/// <summary>
		/// Unlike the regular free chest, this chest has no timer and is always priced as free.
		/// </summary>
		public void InitUniqueFreeChestItem(GuiManager guiManager, Evtedor.SharedLogic.ISharedLogic logic, DataCenter dataCenter, string chestId)
		{
			name = "unique_free_chest";
			_freeChest = true;

			InitChestItem(logic, guiManager, logic.Defs, chestId);
			_priceElement.InitCommon("Free", Locale.TryGet("free"));
		}

		/// <summary>
		/// Relies on InitChestItem having set _chestDef, _chestId and _logic before the price is
		/// read.
		/// </summary>
		public void InitCommonChestItem(GuiManager guiManager, Evtedor.SharedLogic.ISharedLogic logic, DataCenter dataCenter, string chestId)
		{
			name = chestId;

			var defs = logic.Defs;
			InitChestItem(logic, guiManager, defs, chestId);
			string timerText = null;
			var chestLimitedDef = defs.chests[chestId].limited;
			if (chestLimitedDef != null)
			{
				timerText = Locale.TryGet("chest_limited");

				_smallTimerElem.gameObject.SetActive(true);

				var marketManager = _guiManager.TryGet<ScreenMain>().MarketManager;
				var settingsId = "TimeBlue";
				// The timer turns red instead of blue when the market manager flags this item as
				// limited-time.
				if (marketManager.IsItemLimitedTime(MarketType.Premium, name))
					settingsId = "TimeRed";

				_smallTimerElem.InitTime(settingsId, (long) (chestLimitedDef.startTime + chestLimitedDef.duration - logic.TimeProvider.GetTime()));
				
				_limitedChestTick = logic.GlobalTicks.AddAt(chestLimitedDef.startTime + chestLimitedDef.duration);
				// When the limited period ends, the info button is disabled and the tile is greyed
				// out.
				_limitedChestTick.Complete += () =>
				{
					_infoButton.enabled = false;
					Evtedor.Utils.GuiEffect.GuiEffect.Desaturate(gameObject, true);
				};
			}

			var cost = _chestDef.buyCost["real"];
			var time = _logic.TimeProvider.GetTime();
			var sale = _logic.Queries.GetCurrentSale(time);
			// On sale, the sale price is shown with the regular price as the old text. Otherwise
			// only the regular price shows.
			if (sale != null && sale.chests != null && sale.chests.ContainsKey(_chestId))
			{
				var saleCost = sale.chests[_chestId].buyCost["real"];
				_priceElement.InitSale("Price", saleCost.ToString(), cost.ToString(), timerText);
			}
			else
			{
				_priceElement.InitCommon("Price", cost.ToString(), timerText);
			}
		}

		/// <summary>
		/// Shared chest setup. It cancels any earlier ticks so a re-init does not leave stale
		/// callbacks, and it is the only setup that shows the info button.
		/// </summary>
		private void InitChestItem(Evtedor.SharedLogic.ISharedLogic logic, GuiManager guiManager, DefData defs, string chestId)
		{
			_logic = logic;

			Init(guiManager);
			CancelTick(ref _freeChestTick);
			CancelTick(ref _limitedChestTick);

			_chestId = chestId;
			_chestDef = defs.chests[chestId];

			_inappIcon.enabled = false;
			_itemIcon.enabled = false;
			_infoButton.gameObject.SetActive(true);

			_topText.text = Locale.TryGet(_chestDef.name);
			_bottomText.text = Locale.TryGet(_chestDef.desc);

			// The icon asset is read at once here, while InitBuffItem waits for it through a
			// callback.
			OnIconLoaded(ResourceStorage.Instance.Get<Sprite>(_chestDef.icon).Asset);
			UpdateStatusIcon();
		}

		public void InitBuffItem(System.Collections.Generic.KeyValuePair<string, BuffDef> buff, GuiManager guiManager)
		{
			Init(guiManager);
			_inappIcon.enabled = false;
			_itemIcon.enabled = false;

			_buff = buff;
			var buffDef = buff.Value;

			_topText.text = Locale.TryGet(buffDef.name);
			_bottomText.text = Locale.TryGet(buffDef.desc);
			_priceElement.InitCommon("Price", buffDef.buyCost["real"].ToString());

			var iconResource = ResourceStorage.Instance.Get<Sprite>(buffDef.icon);
			// The sprite may arrive after this method returns, so OnIconLoaded handles it later.
			iconResource.GetAsset(OnIconLoaded);

			name = buff.Key;
			UpdateStatusIcon();
		}

		public void InitBuilderItem(BuildersBaseModel buildersBaseModel, GuiManager guiManager)
		{
			Init(guiManager);
			_inappIcon.enabled = false;
			_itemIcon.enabled = false;

			_buildersBaseModel = buildersBaseModel;
			_topText.text = Locale.TryGet(_buildersBaseModel.Def.marketTitle);
			_bottomText.text = Locale.TryGet(_buildersBaseModel.Def.marketDescription);
			_priceElement.InitCommon("Price", _buildersBaseModel.GetInstantUpgradeCost()["real"].ToString());

			OnIconLoaded(ResourceStorage.Instance.Get<Sprite>(_buildersBaseModel.Def.marketImage).Asset);

			name = _buildersBaseModel.Def.name;
			UpdateStatusIcon();
		}

		private void OnIconLoaded(Sprite sprite)
		{
			// Unity's overloaded null check is also true for a destroyed Image, so a late callback
			// does nothing.
			if (_itemIcon == null)
				return;
			_itemIcon.sprite = sprite;
			_itemIcon.enabled = true;
		}

		/// <summary>
		/// Order decides which event fires: chest, then buff, then in-app, then builder. A kind
		/// with no subscriber is skipped and the next kind is checked.
		/// </summary>
		public void OnClick()
		{
			if (!string.IsNullOrEmpty(_chestId) && ChestClicked != null)
			{
				ChestClicked(this, _chestId);
			}
			else if (_buff != null && BuffClicked != null)
				BuffClicked(_buff.Value);
			else if (_inAppItem != null && InAppClicked != null)
				InAppClicked(_inAppItem.ProductId);
			else if (_buildersBaseModel != null && BuilderClicked != null)
				BuilderClicked(_buildersBaseModel);
		}

		/// <summary>
		/// Opens the chest info dialog for the stored chest id. The free or buy mode follows
		/// _freeChest.
		/// </summary>
		public void OnInfo()
		{
			var dialog = _guiManager.Show<ChestInfoDialog>(DisplayMode.Normal);
			if(_freeChest)
				dialog.InitFree(_chestId, this);
			else
				dialog.InitBuy(_chestId);
		}

		/// <summary>
		/// Clears two of the click events and cancels both ticks. The payments handler is removed
		/// only by Dispose.
		/// </summary>
		private void OnDestroy()
		{
			ChestClicked = null;
			InAppClicked = null;

			CancelTick(ref _freeChestTick);
			CancelTick(ref _limitedChestTick);
		}

		/// <summary>
		/// Taken by ref so the field itself is nulled, which makes a second cancel harmless.
		/// </summary>
		private void CancelTick(ref Elravan.Common.ITickEvent tick)
		{
			if(tick != null)
				tick.Dispose();
			tick = null;
		}

		public void Dispose()
		{
			if (_payments != null)
				_payments.InitComplete -= OnPaymentsInited;
		}
		
		protected override string GetMarketManagerName()
		{
			return name;
		}

		protected override MarketType GetMarketManagerType()
		{
			return MarketType.Premium;
		}
	}
}
