/*
 * Shows a chest's possible rewards as a horizontally scrolling carousel and lets the player buy
 * one chest, buy a pack, or claim the free chest. InitFree or InitBuy has to run before Start:
 * both call Init, which builds the carousel cards from the chest definition, and Start reads that
 * item list to begin auto-scrolling. Buy and claim actions go through a modal confirmation or a
 * time check, send the command to shared logic, then play chest-opening tasks. Update drives the
 * carousel, stepping to the next card after an idle delay and scaling cards by their distance from
 * a centre point that shifts when the content hits a scroll end.
 */
namespace Evtedor.Gui.Controllers
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Elravan.Locale;
	using Evtedor.Fx.Chest;
	using Evtedor.Gui.Controllers.Elements;
	using Evtedor.Models;
	using Evtedor.SharedLogic;
	using Evtedor.Tutorial;
	using lanvetor.evtedor.defData;
	using UnityEngine;
	using UnityEngine.UI;

	public class ChestInfoDialog : GuiController
	{
		/// <summary>
		/// Tolerance in world units for treating a card as already centred and for deciding whether
		/// the centre point still needs to drift back.
		/// </summary>
		private const float _scrollPrecision = 0.01f;
		/// <summary>
		/// Seconds of idle time, after a touch is released or a step finishes, before the carousel
		/// moves on by itself.
		/// </summary>
		private const float _autoScrollDelay = 2f;
		/// <summary>
		/// Seconds each auto-scroll step or centre return takes, since the per-frame shift is the
		/// full distance times deltaTime divided by this.
		/// </summary>
		private const float _autoScrollDuration = 1f;

		[SerializeField]
		private Text _title;

		[SerializeField]
		private Button _claimButton;

		[SerializeField]
		private PriceButton _oneButton;

		[SerializeField]
		private PriceButton _multipleButton;

		[SerializeField]
		private ScrollRect _scroller;

		[SerializeField]
		private RectTransform _itemsRoot;

		[SerializeField]
		private GameObject _heroCardPrefab;

		[SerializeField]
		private GameObject _heroConsumableCardPrefab;

		[SerializeField]
		private PremiumItemPriceElement _timer;

		private string _chestId;
		private ChestDef _chestDef;

		/// <summary>
		/// Fires when the free chest becomes available; disposed in OnDestroy.
		/// </summary>
		private Elravan.Common.ITickEvent _freeChestTick;

		private PremiumElement _premiumItem;

		private List<ChestInfoCarouselItem> _items;

		/// <summary>
		/// While set, the carousel moves its centre point instead of the content, because the
		/// ScrollRect is already at an end and cannot move further.
		/// </summary>
		private bool _offsettingCenter;
		private bool _deoffsettingCenter;
		private bool _autoScrolling;
		/// <summary>
		/// Current world-space x used for card scaling; equals _origScrollCenterPoint unless
		/// shifted by offsetting.
		/// </summary>
		private float _scrollCenterPoint;
		private float _origScrollCenterPoint;
		/// <summary>
		/// Signed distance from the centre to the target card, taken when the target is set; its
		/// sign gives the direction and its size the speed of the step.
		/// </summary>
		private float _distToTarget;
		/// <summary>
		/// Distance to bring the centre back, fixed when de-offsetting starts so the return is
		/// linear over _autoScrollDuration.
		/// </summary>
		private float _centerOffset;
		private int? _scrollTargetIndex;

		/// <summary>
		/// Kept so the sale-end tick can close an open purchase confirmation; cleared when that
		/// dialog closes.
		/// </summary>
		private SimpleDialog _buyDialog;

		private Elravan.Common.ITickEvent _saleTick;
		private ChestSaleDef _chestSale;

		/// <summary>
		/// Wraps one card view, resizing it as it moves away from the carousel centre.
		/// </summary>
		private class ChestInfoCarouselItem
		{
			private const float _minScale = 0.85f;
			private readonly Evtedor.Gui.Controllers.Elements.IChestInfoItem _chestInfoItem;
			private readonly ISharedLogic _logic;
			private readonly GuiManager _guiManager;

			private float _halfSize;

			private LayoutElement _layoutElement;

			private Vector2 _originalSize;

			private float _originalScale;

			public ChestInfoCarouselItem(GameObject obj, ISharedLogic logic, GuiManager guiManager)
			{
				// The hero card component is tried first; a card without one falls back to the
				// consumable element.
				Rect = (RectTransform)obj.transform;
				_logic = logic;
				_guiManager = guiManager;
				_chestInfoItem = obj.GetComponent<HeroSelectItem>();
				if (_chestInfoItem == null)
				{
					_chestInfoItem = obj.GetComponent<HeroBoostConsumableElement>();
				}

				SpecialButton specialButton = obj.GetComponent<SpecialButton>();
				if (specialButton != null)
				{
					// The card's own button is turned off so tapping a card in this dialog does
					// nothing.
					specialButton.enabled = false;
				}

				_layoutElement = obj.GetComponent<LayoutElement>();

				_originalSize = new Vector2(_layoutElement.preferredWidth, _layoutElement.preferredHeight);
				// The layout minimum keeps a card from collapsing below 85% of its designed size
				// when preferred size shrinks far from the centre.
				_layoutElement.minWidth = _originalSize.x * _minScale;
				_layoutElement.minHeight = _originalSize.y * _minScale;

				RectTransform trans = obj.transform as RectTransform;
				// Factor that fits the prefab's rect into its layout slot, using the smaller axis
				// so both dimensions fit.
				_originalScale = Mathf.Min(_originalSize.x / trans.sizeDelta.x, _originalSize.y / trans.sizeDelta.y);
			}

			public RectTransform Rect { get; private set; }
			public string Data { get; private set; }

			public Transform View
			{
				get
				{
					return _chestInfoItem.Transform;
				}
			}

			public void UpdateSize(float centerPoint)
			{
				// Distance from the centre as a fraction of _halfSize: with a 1000-unit container,
				// _halfSize is 400, so a card 200 units away gets x = 0.5.
				float x = Mathf.Abs(View.position.x - centerPoint) / _halfSize;
				float scale = GetScale(x);
				// Visual scale is clamped to at least 85%, while the layout size below is not
				// clamped here and relies on the layout minimum.
				View.localScale = Vector3.one * Mathf.Max(_minScale, scale) * _originalScale;
				_layoutElement.preferredWidth = scale * _originalSize.x;
				_layoutElement.preferredHeight = scale * _originalSize.y;
				_chestInfoItem.Blackout(x);
			}

			private float GetScale(float x)
			{
				// Linear falloff of 0.15 per unit of x: x = 0 gives 1, x = 0.5 gives 0.925, x = 1
				// gives 0.85.
				return 1f + (1f - _minScale) * (-1f) * x;
			}

			public void Init(string data, float containerWidth)
			{
				_chestInfoItem.Init(_logic, _guiManager, data);
				// Distance at which a card reaches minimum scale is 40% of the visible width.
				_halfSize = containerWidth * 0.4f;
				Data = data;
			}
		}

		private ChestInfoCarouselItem Create(string item, Transform parent)
		{
			GameObject obj = null;
			// Ids found among hero definitions get a hero card; any other id is shown with the
			// consumable card.
			if (_dataCenter.Defs.heroes.ContainsKey(item))
			{
				obj = _heroCardPrefab.InstantiateInParent(parent, false);
			}
			else
			{
				obj = _heroConsumableCardPrefab.InstantiateInParent(parent, false);
			}

			return new ChestInfoCarouselItem(obj, _logic, _guiManager);
		}

		private void OnDestroy()
		{
			// Stops pending auto-scroll coroutines so none run on a destroyed object.
			StopAllCoroutines();

			if (_freeChestTick != null)
			{
				_freeChestTick.Dispose();
			}

			_freeChestTick = null;
		}

		public override void Dispose()
		{
			base.Dispose();
			if (_saleTick != null)
			{
				_saleTick.Dispose();
			}

			_saleTick = null;
		}

		/// <summary>
		/// Entry point from a premium element; the free-chest timer and claim button are set up
		/// whether the chest is free-only or purchasable.
		/// </summary>
		public void InitFree(string chestId, PremiumElement premiumItem)
		{
			_premiumItem = premiumItem;

			ChestDef chestDef = _logic.Defs.chests[chestId];

			if (chestDef.free == true)
			{
				InitOnlyFree(chestId);
			}
			else
			{
				InitBuy(chestId);
			}

			SetupFree();
		}

		private void InitOnlyFree(string chestId)
		{
			Init(chestId);

			_oneButton.gameObject.SetActive(false);
			_multipleButton.gameObject.SetActive(false);

			double chestFreeTimeMs = _logic.Queries.GetFreeChestTime();
			double nowMs = _logic.TimeProvider.GetTime();

			// The countdown only shows while the free chest is still locked.
			if (chestFreeTimeMs > nowMs)
			{
				long timeMsec = (long)(chestFreeTimeMs - nowMs);
				_timer.gameObject.SetActive(true);
				_timer.InitTime("Time", timeMsec, null);
			}
		}

		private void SetupFree()
		{
			long timeMs = _logic.TimeProvider.GetTime();
			double chestFreeTimeMs = _logic.Queries.GetFreeChestTime();

			if (timeMs < chestFreeTimeMs)
			{
				// Re-runs SetupFree when the free time arrives, which then reaches the branch that
				// shows the claim button.
				_freeChestTick = _logic.GlobalTicks.AddAt(chestFreeTimeMs);
				_freeChestTick.Complete += () =>
				{
					SetupFree();
					_freeChestTick = null;
				};
			}
			else
			{
				_timer.gameObject.SetActive(false);
				_claimButton.gameObject.SetActive(true);
				_oneButton.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Also called again from the sale-end tick, so it rebuilds cards and reprices the buttons.
		/// </summary>
		public void InitBuy(string chestId)
		{
			Init(chestId);
			_claimButton.gameObject.SetActive(false);
			long time = _logic.TimeProvider.GetTime();
			SaleDef currentSale = _logic.Queries.GetCurrentSale(time);
			_chestSale = null;
			// A sale applies only when the current sale lists this chest id.
			if (currentSale != null && currentSale.chests != null && currentSale.chests.ContainsKey(_chestId))
			{
				_chestSale = currentSale.chests[_chestId];
			}

			// Full price of a pack bought one chest at a time, used to compute the pack discount.
			int priceOne = _chestDef.buyCost["real"] * _chestDef.packAmount;
			int pricePack = _chestDef.packCost["real"];

			if (_chestSale != null)
			{
				_oneButton.InitSale(Locale.TryGet("chest_info_chest_amount", 1), _chestSale.buyCost["real"].ToString(), _chestDef.buyCost["real"].ToString(), 0);

				int priceOneSale = _chestSale.buyCost["real"] * _chestSale.packAmount;
				int pricePackSale = _chestSale.packCost["real"];
				// Pack discount percentage against single-chest sale prices, e.g. sale price 100
				// each, pack size 10, pack 800: (1000 - 800) * 100 / 1000 = 20%.
				float percSale = ((priceOneSale - pricePackSale) * 100f / priceOneSale);
				_multipleButton.InitSale(Locale.TryGet("chest_info_chest_amount", _chestDef.packAmount), pricePackSale.ToString(), pricePack.ToString(), (int)Mathf.Round(percSale));

				// When the sale ends, an open confirmation is closed so nobody confirms at the old
				// price, and prices are rebuilt.
				_saleTick = _logic.GlobalTicks.AddAt(currentSale.startTime + currentSale.duration);
				_saleTick.Complete += () =>
				{
					if (_buyDialog != null)
					{
						_guiManager.Close(_buyDialog);
					}

					_buyDialog = null;
					InitBuy(_chestId);
				};
			}
			else
			{
				_oneButton.Init(Locale.TryGet("chest_info_chest_amount", 1), _chestDef.buyCost["real"].ToString(), 0);

				float perc = ((priceOne - pricePack) * 100f / priceOne);
				_multipleButton.Init(Locale.TryGet("chest_info_chest_amount", _chestDef.packAmount), pricePack.ToString(), (int)Mathf.Round(perc));
			}
		}

		private void Init(string chestId)
		{
			if (_items != null)
			{
				foreach (ChestInfoCarouselItem item in _items)
				{
					if (item.View == null)
					{
						continue;
					}

					// Detaching first takes the card out of the layout now, because Destroy only
					// removes the object later in the frame.
					item.View.SetParent(null);
					Destroy(item.View.gameObject);
				}

				_items.Clear();
			}

			_chestId = chestId;
			_chestDef = _logic.Defs.chests[chestId];
			_title.text = Locale.TryGet(_chestDef.name);

			List<ChestRewardCategory> rewardCategories = new List<ChestRewardCategory>();
			foreach (ChestRewardCategory[] item in _chestDef.rewardCategories.Values)
			{
				rewardCategories.AddRange(item);
			}

			// Rewards with a uiOrder are sorted by it and mapped to one display id (hero, the hero
			// a part belongs to, or the consumable); the set merges rewards that map to the same
			// id.
			HashSet<string> rewards = new HashSet<string>(
				rewardCategories
					.Where(g => g.uiOrder.HasValue)
					.OrderBy(g => g.uiOrder.Value)
					.Select(a => (a.reward.hero == null) ? ((a.reward.heroPart == null) ? a.reward.heroBoostConsumable : a.reward.heroPart.heroId) : a.reward.hero.heroId)
					.ToList());
			_items = new List<ChestInfoCarouselItem>();

			Vector3[] corners = new Vector3[4];
			(_scroller.transform as RectTransform).GetWorldCorners(corners);
			// GetWorldCorners gives bottom-left at index 0 and bottom-right at index 3, so this is
			// the horizontal middle of the scroll view.
			_origScrollCenterPoint = _scrollCenterPoint = (corners[0].x + corners[3].x) / 2f;

			foreach (string id in rewards)
			{
				ChestInfoCarouselItem item = Create(id, _itemsRoot);
				item.Init(id, corners[3].x - corners[0].x);
				_items.Add(item);
			}
		}

		public void BuyOne()
		{
			// Sale prices replace regular ones while a sale covers this chest.
			PlayerResources price = PlayerResources.Create(null == _chestSale ? _chestDef.buyCost : _chestSale.buyCost);
			string question = Locale.TryGet("buy_chest_dialog_question", Locale.TryGet(_chestDef.name), price["real"]);

			ConfirmBuy(price, question, () =>
			{
				// обработка ответа
				_logic.Commands.BuyChest(_chestId);

				var task = new OpenChestTask(_logic, _guiManager, _dataCenter);
				task.InitOpenChest(_chestId);
				task.Start();
			});
		}

		public void BuyPack()
		{
			PlayerResources price = PlayerResources.Create(null == _chestSale ? _chestDef.packCost : _chestSale.packCost);
			string question = Locale.TryGet("buy_chest_pack_dialog_question", Locale.TryGet(_chestDef.name), _chestDef.packAmount, price["real"]);

			ConfirmBuy(price, question, () =>
			{
				// обработка ответа
				_logic.Commands.BuyChestPack(_chestId);

				// One open-chest task per chest in the pack, queued in sequential mode so the
				// openings play one after another.
				var seq = new Elravan.Common.TaskQueue<IBattleEndRewardAnimationTask>(1, false, Elravan.Common.TaskQueueMode.Sequential);
				for (int i = 0; i < _chestDef.packAmount; i++)
				{
					var task = new OpenChestTask(_logic, _guiManager, _dataCenter);
					task.InitOpenChest(_chestId);
					seq.Add(task);
				}

				seq.Start();
			});
		}

		public void ClaimFreeChest()
		{
			long timeMs = _logic.TimeProvider.GetTime();
			double chestFreeTimeMs = _logic.Queries.GetFreeChestTime();
			// Guards against claiming before the free time, since the button state can lag the
			// clock.
			if (timeMs < chestFreeTimeMs)
			{
				return;
			}

			_logic.Commands.ClaimFreeChest();

			OpenChestManager manager = new OpenChestManager(_logic, _guiManager, _dataCenter);
			manager.OpenChest(_chestId);
			// After the opening finishes, the premium element is refreshed to its new free-chest
			// state and this dialog closes.
			manager.Complete += () =>
			{
				if (_premiumItem != null)
				{
					_premiumItem.InitFreeChestItem(_guiManager, _logic, _dataCenter);
				}

				Close();
			};
		}

		private void ConfirmBuy(PlayerResources price, string desc, System.Action onConfirmed)
		{
			int cost = price.GetResource("real");

			_buyDialog = _guiManager.Show<SimpleDialog>(Elravan.Gui.DisplayMode.Modal, true);
			_buyDialog.InitOkDialog("buy_chest_dialog_title", desc, cost.ToString());
			_buyDialog.InitCostCheck(price);
			_buyDialog.OnOkCallback += onConfirmed;
			_buyDialog.OnCloseCallback += () =>
			{
				_buyDialog = null;
			};
			// Entering the shop from the confirmation, e.g. when the player cannot afford it,
			// closes this dialog too.
			_buyDialog.OnShopEntered += Close;
		}

		private int? ScrollTargetIndex
		{
			get
			{
				return _scrollTargetIndex;
			}

			set
			{
				_scrollTargetIndex = value;
				if (_scrollTargetIndex.HasValue)
				{
					// Out-of-range targets bounce one card back inside: below 0 becomes 1 and past
					// the end becomes Count - 2, so the carousel reverses at the ends.
					if (_scrollTargetIndex != null && _scrollTargetIndex < 0)
					{
						_scrollTargetIndex = 1;
					}
					else if (_scrollTargetIndex != null && _scrollTargetIndex > _items.Count - 1)
					{
						_scrollTargetIndex = _items.Count - 2;
					}

					_distToTarget = ScrollCenterPoint - _items[_scrollTargetIndex.Value].View.position.x;
					// A target already within tolerance of the centre is skipped for the next card
					// in the same direction, so a step always has distance to cover.
					if (Mathf.Abs(_distToTarget) < _scrollPrecision)
					{
						ScrollTargetIndex = ScrollTargetIndex.Value - (int)Mathf.Sign(_distToTarget);
					}
				}
			}
		}

		private float ScrollCenterPoint
		{
			get
			{
				return _offsettingCenter ? _scrollCenterPoint : _origScrollCenterPoint;
			}
		}

		public void OnScrollValueChanged(Vector2 position)
		{
			// A normalized position of 0 or 1 means the content is at an end, so from here on the
			// centre point moves instead.
			if (position.x <= 0f || position.x >= 1f)
			{
				_offsettingCenter = true;
			}

			foreach (var item in _items)
			{
				item.UpdateSize(_scrollCenterPoint);
			}
		}

		/// <summary>
		/// Starts an auto-scroll step after the delay: picks the nearest card if no target is set,
		/// stops offsetting, and starts returning the centre if it drifted.
		/// </summary>
		private IEnumerator OnAutoScrollDelayOver(float delay)
		{
			yield return new WaitForSeconds(delay);
			InitializeScrollTargetIndex();
			_autoScrolling = true;
			_offsettingCenter = false;
			CheckDeoffsetting();
		}

		private void InitializeScrollTargetIndex()
		{
			if (!ScrollTargetIndex.HasValue)
			{
				float minDist = float.MaxValue;
				for (int i = 0; i < _items.Count; i++)
				{
					float dist = Mathf.Abs(_items[i].View.transform.position.x - _scrollCenterPoint);
					if (dist < minDist)
					{
						minDist = dist;
						ScrollTargetIndex = i;
					}
				}
			}
		}

		private IEnumerator OnLayoutInited()
		{
			yield return new WaitForEndOfFrame();
			InitializeScrollTargetIndex();
			// With an even card count the layout centre falls between two cards, so after layout
			// the content is shifted to centre the nearest card.
			float offset = _items[ScrollTargetIndex.Value].View.transform.position.x - _scrollCenterPoint;
			_itemsRoot.transform.Translate(offset, 0, 0);
			StartCoroutine(OnAutoScrollDelayOver(_autoScrollDelay));
		}

		protected override void Start()
		{
			base.Start();

			// Odd counts already have a card in the middle and need no initial shift.
			if (_items.Count % 2 == 0)
			{
				StartCoroutine(OnLayoutInited());
			}
			else
			{
				StartCoroutine(OnAutoScrollDelayOver(_autoScrollDelay));
			}
		}

		private void CheckDeoffsetting()
		{
			_centerOffset = _origScrollCenterPoint - _scrollCenterPoint;
			_deoffsettingCenter = Mathf.Abs(_centerOffset) > _scrollPrecision;
		}

		/// <summary>
		/// Moves the target one card further in the direction of travel: a card right of centre
		/// gives a negative distance, so the index goes up.
		/// </summary>
		private void ChangeScrollTarget()
		{
			int newVal = ScrollTargetIndex.Value - (int)Mathf.Sign(_distToTarget);
			if (newVal < 0 || newVal > _items.Count - 1)
			{
				// Stepping past either end stops offsetting so the bounced target moves the
				// content again.
				_offsettingCenter = false;
			}

			ScrollTargetIndex = newVal;
		}

		private void Update()
		{
			if (Input.GetMouseButtonDown(0))
			{
				// A touch cancels any pending or running auto-scroll, and a drifted centre starts
				// heading back.
				StopAllCoroutines();
				_autoScrolling = false;
				ScrollTargetIndex = null;
				CheckDeoffsetting();
			}
			else if (Input.GetMouseButtonUp(0))
			{
				StartCoroutine(OnAutoScrollDelayOver(_autoScrollDelay));
			}

			if (_deoffsettingCenter)
			{
				float dist = _origScrollCenterPoint - _scrollCenterPoint;
				float shift = Time.deltaTime * _centerOffset / _autoScrollDuration;
				// Snaps to the original centre once the remaining distance is smaller than one
				// frame's step, e.g. a 50-unit offset at 60 fps moves about 0.83 per frame and
				// ends in about a second.
				if (Mathf.Abs(dist) < Mathf.Abs(shift))
				{
					_deoffsettingCenter = false;
					_scrollCenterPoint = _origScrollCenterPoint;
				}
				else
				{
					_scrollCenterPoint += shift;
				}
			}

			if (_autoScrolling)
			{
				float dist = ScrollCenterPoint - _items[ScrollTargetIndex.Value].View.position.x;
				float shift = Time.deltaTime * _distToTarget / _autoScrollDuration;
				// On arrival the next target is chosen and auto-scroll pauses for the idle delay,
				// so the carousel walks card by card.
				if (Mathf.Abs(dist) < Mathf.Abs(shift))
				{
					ChangeScrollTarget();
					_autoScrolling = false;
					StartCoroutine(OnAutoScrollDelayOver(_autoScrollDelay));
				}
				else if (_offsettingCenter)
				{
					// While offsetting, the content cannot move, so the centre moves and card
					// sizes are updated here because no scroll event occurs.
					_scrollCenterPoint -= shift;
					foreach (var item in _items)
					{
						item.UpdateSize(_scrollCenterPoint);
					}
				}
				else
				{
					_itemsRoot.transform.Translate(shift, 0, 0);
				}
			}
		}
	}
}
