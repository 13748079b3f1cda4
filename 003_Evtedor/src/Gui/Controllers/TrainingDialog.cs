/*
 * Shows the training grounds as tabs, one ground per tab, and lets the player view and manage the
 * squad tied to the selected ground. Init puts the given grounds onto tabs in order and picks the
 * tab whose ground matches the map item id. SetTab then routes tab clicks: a click on an
 * appendable tab opens a purchase confirmation, and a click on a locked tab is refused.
 * OnTabSelected subscribes to the selected ground's unit and state events and draws either the
 * upgrade panel or the squad panel, and those events call it again to redraw. While the ground is
 * training, a coroutine refreshes the timer and the speed-up cost once per tick;
 * DisposeTrainingGroundModel unsubscribes from the ground and stops that coroutine before another
 * ground is taken.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using Elravan.Resources;
using Elravan.SharedLogic;
using Elravan.Locale;
using Elravan.Utils;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
using Elravan.Common.Resources;

namespace Evtedor.Gui.Controllers
{
	public class TrainingDialog : GuiController
	{
		#region Constants
		/// <summary>
		/// Tick length in seconds. OnTraining waits this long between refreshes, and GetSpeedUpCost
		/// rounds the remaining milliseconds up to a multiple of it times 1000.
		/// </summary>
		private const int _trainingTick = 1;
		#endregion Constants

		#region Inspector
		[SerializeField] private StretchedTitle _title = null;
		[SerializeField] private TrainingDialogTab[] _tabs = null;
		[SerializeField] private Text _squadHeader = null;
		[SerializeField] private Image _squadImage = null;
		[SerializeField] private Text _squadName = null;
		[SerializeField] private Text _squadLevel = null;
		[SerializeField] private SquadCapacityElement _squadCapacity = null;
		[SerializeField] private Text _squadChangeButtonLabel = null;
		[SerializeField] private Button _squadStrengthenButton = null;
		[SerializeField] private Text _squadStrengthenLabel = null;
		[SerializeField] private Text _squadEmptySpaces = null;
		[SerializeField] private PriceElement _priceField = null;
		[SerializeField] private PriceElement _durationField = null;
		[SerializeField] private Text _fullSquadText = null;
		[SerializeField] private GameObject _squadBottomBlock = null;
		[SerializeField] private GameObject _squadBottomTrainingBlock = null;
		[SerializeField] private PriceElement _trainingTimer = null;
		[SerializeField] private Text _speedUpTrainingLabel = null;
		[SerializeField] private Text _speedUpTrainingCost = null;
		[SerializeField] private Text _trainingStatusLabel = null;
		
		[SerializeField] private SpritesMap _spriteMap = null;
		
		[SerializeField] private GameObject _heroCardPrefab = null;
		[SerializeField] private Transform _heroCardContainer = null;
		
		[SerializeField] private GameObject _squadInfo = null;
		[SerializeField] private TrainingDialogUpgradingInfo _upgradingInfo = null;
		
		#endregion Inspector

		#region Fields
		private HeroCardElement _heroCard = null;
		/// <summary>
		/// Maps each used tab to its ground. Its Count is the number of owned grounds, which SetTab
		/// compares with each tab index to decide whether the tab is appendable or locked.
		/// </summary>
		private Dictionary<TrainingDialogTab, TrainingGroundModel> _trainingGrounds = null;
		private Dictionary<TrainingDialogTab, ButtonHelpTooltip> _tooltips = null;
		/// <summary>
		/// Tab object last shown as selected. SetTab falls back to it when an appendable or locked
		/// tab is clicked, and the event handlers reselect it to redraw the panel.
		/// </summary>
		private GameObject _prevSelectedTab = null;
		
		private TrainingGroundModel _trainingGround = null;
		
		private string _heroId = null;
		private string _unitDefId = null;
		#endregion Fields

		#region Variablses
		private string _trainingGroundDefId = null;
		/// <summary>
		/// Number of grounds of this map item type allowed on the map. Tabs with an index from the
		/// owned count up to this limit can be bought; tabs at or past the limit are locked.
		/// </summary>
		private int _trainingGroundsLimit = 0;
		#endregion Variables

		#region Inherited members
		public void Init( List<TrainingGroundModel> trainingGrounds, int mapItemId )
		{
			// Subscribed here and removed in OnDestroy, so tooltips are hidden whenever another
			// controller comes to the top.
			this._guiManager.TopChanged += OnTopChanged;

			this._heroCard = this._heroCardPrefab.InstantiateInParent<HeroCardElement>( this._heroCardContainer );
			this._heroCard.AddHeroClicked += this.OnAddHeroClicked;
			this._heroCard.ChangeHeroClicked += this.OnHeroChangeClicked;
			this._heroCard.HeroInfoClicked += this.OnHeroInfoClicked;

			this._trainingGrounds = new Dictionary<TrainingDialogTab, TrainingGroundModel>();
			int freeTabIndex = 0;
			TrainingDialogTab selectedTab = null;

			if( trainingGrounds != null && trainingGrounds.Count > 0 )
			{
				// The def id and the limit are read from the first ground only, so purchasing and
				// locking treat every tab as that ground's map item type.
				_trainingGroundDefId = trainingGrounds[0].DefId;
				_trainingGroundsLimit = _dataCenter.MapModel.GetMapItemsLimit((trainingGrounds[0].Def as MapItemDef).type);
			}

			foreach( TrainingGroundModel trainingGround in trainingGrounds )
			{
				if( freeTabIndex < this._tabs.Length )
				{
					// Tabs are filled in order, so tab i holds grounds[i], and grounds beyond the
					// number of tabs get no tab. For example, with 2 grounds and 4 tabs, tabs 0
					// and 1 hold grounds and tabs 2 and 3 stay empty.
					TrainingDialogTab tab = this._tabs[freeTabIndex++];
					this._trainingGrounds.Add( tab, trainingGround );

					if( trainingGround.ItemId == mapItemId )
					{
						selectedTab = tab;
					}
				}
			}

			// Tooltips start disabled, and SetTab enables them only on locked tabs. Tabs without a
			// ButtonHelpTooltip are left out of this map.
			_tooltips = new Dictionary<TrainingDialogTab, ButtonHelpTooltip>();
			foreach( TrainingDialogTab tab in _tabs )
			{
				var tooltip = tab.GetComponent<ButtonHelpTooltip>();
				if( tooltip != null )
				{
					tooltip.enabled = false;
					_tooltips.Add( tab, tooltip );
				}
			}

			this._squadHeader.text = Locale.TryGet( "squad" );
			this._trainingStatusLabel.text = Locale.TryGet("squad_training");

			this._speedUpTrainingLabel.text = Locale.TryGet("speed_up");
			
			this._squadChangeButtonLabel.text = Locale.TryGet("squad_change_button");
			this._squadStrengthenLabel.text = Locale.TryGet("squad_strengthen_button");

			// If no ground matches mapItemId, null is passed, SetTab returns at once, and no tab
			// is selected or drawn.
			this.SetTab( selectedTab == null ? null : selectedTab.gameObject );
		}
		
		public void SetTab( UnityEngine.Object selectedTabObj )
		{
			// Input that is not a GameObject becomes null and is ignored in the same way as null.
			GameObject selectedTab = selectedTabObj as GameObject;
			
			if( selectedTab == null )
			{
				return;
			}
			
			for( int index = 0; index < this._tabs.Length; ++index )
			{
				TrainingDialogTab tab = this._tabs[index];

				if( tab.gameObject == selectedTab )
				{
					// A click on an appendable tab reselects the previous tab through a recursive
					// call and then asks to buy a new ground. The return skips the rest of the
					// loop, because the recursive call has already updated every tab.
					if( tab.Appendable )
					{
						this.SetTab( this._prevSelectedTab );
						this.ConfirmPurchaseTrainingGround();
						return;
					}
					else if( tab.Locked )
					{
						// A locked tab is refused in the same way, by reselecting the previous
						// tab.
						this.SetTab( this._prevSelectedTab );
						return;
					}
					else
					{
						tab.Selected = true;
						tab.transform.SetAsLastSibling();
						tab.Button.enabled = false;
					}
				}
				else
				{
					tab.Button.enabled = true;
					tab.Selected = false;
					// Worked example: with 2 owned grounds and a limit of 3, index 2 is
					// appendable, index 3 is locked, and indices 0 and 1 are neither.
					tab.Appendable = index >= this._trainingGrounds.Count && index < this._trainingGroundsLimit;
					tab.Locked = (index >= this._trainingGrounds.Count && !(index < this._trainingGroundsLimit));
					
					if (_tooltips.ContainsKey(tab) && tab.Locked)
					{
						_tooltips[tab].enabled = true;
						_tooltips[tab].Text = Locale.TryGet("training_ground_locked_hint");
					}

					// Unselected tabs are stacked in reverse index order, so lower indices draw
					// above higher ones. The selected tab is then moved last so it draws above all
					// of them.
					tab.transform.SetSiblingIndex( this._tabs.Length - 1 - index );
				}
			}

			selectedTab.transform.SetAsLastSibling();

			// OnTabSelected runs only when the selection changes, so clicking the current tab
			// again does not redraw.
			if( selectedTab != this._prevSelectedTab )
			{
				this.OnTabSelected( selectedTab.GetComponent<TrainingDialogTab>() );
				this._prevSelectedTab = selectedTab;
			}
		}
		
		/// <summary>
		/// Shows a yes/no dialog with the build cost of the ground def. Only a Yes answer reaches
		/// OnTrainingGroundPurchaseConfirmed.
		/// </summary>
		private void ConfirmPurchaseTrainingGround()
		{
			MapItemDef mapItemDef = _dataCenter.Defs.mapItems[_trainingGroundDefId];
			var resCost = PlayerResources.Create( mapItemDef.buildCost );

			var dialog = _guiManager.Show<SimpleDialog>();
			dialog.InitYesNoDialogWithArgs( "buy_trainingground_confirm_title", "buy_trainingground_confirm_label", "purchase_button", "cancel_button" );
			dialog.InitResView( resCost, "real" );
			dialog.OnYesCallback += OnTrainingGroundPurchaseConfirmed;
		}
		
		private void OnTrainingGroundPurchaseConfirmed()
		{
			MapItemDef mapItemDef = _dataCenter.Defs.mapItems[_trainingGroundDefId];
			
			// Only defs with a slot type are bought here; for other defs, confirming does nothing.
			// If the map has no free slot of that type, an exception is thrown.
			if (mapItemDef.slotType != null)
			{
				string slotId = _dataCenter.MapModel.GetAvailableSlot(mapItemDef.slotType);
				
				if (slotId == null)
				{
					throw new Exception("Нет доступного слота типа " + mapItemDef.slotType + " для установки объекта " + _trainingGroundDefId);
				}

				// The slot id found above is captured in the callback, so the bought ground goes
				// into that slot once the spend tool reports whether resources were enough.
				ResourceSpendTool.Process(PlayerResources.Create(mapItemDef.buildCost), true, _guiManager,
					_dataCenter.PlayerModel.GetResourcesCost,
					_dataCenter.MapModel,
					_dataCenter.PlayerModel.Resources,
					(enough, builders) => OnResourceSpentOnSlot(enough, _trainingGroundDefId, slotId));		
			}
		}
		
		private void OnResourceSpentOnSlot(bool enough, string defId, string slotId)
		{
			_logic.Commands.BuyMapItemInSlot(defId, slotId, !enough);
			
			// The camera is pointed at the slot's position before the dialog closes, so the new
			// ground is in view.
			Vector3 position = _dataCenter.LocationView.LevelData.GetSlotPosition(slotId).position;
			CameraManager.Instance.SetLookPoint(position);

			OnCloseClicked();
		}
		
		private void OnTabSelected( TrainingDialogTab tab )
		{
			// Tabs with no ground, whether appendable or locked, are ignored. The previous ground
			// is released before the new one is subscribed, so only one ground's events reach this
			// dialog at a time.
			if( this._trainingGrounds.ContainsKey( tab ) )
			{
				this.DisposeTrainingGroundModel();
				this._trainingGround = this._trainingGrounds[tab];
				this._trainingGround.UnitsChanged += OnUnitChanged;
				this._trainingGround.StateChanged += OnStateChanged;
				
				int index = Array.IndexOf( this._tabs, tab );
				// The title number is the tab index plus one; for example, the first tab shows 1.
				this._title.SetText( Locale.TryGet( "training_dialog_title", index + 1 ).ToUpperInvariant(), true );
				
				SquadModel squad = _dataCenter.SquadsModel.GetSquadByTrainingGround( this._trainingGround.ItemId );

				this._unitDefId = squad.defId;
				
				this._heroId = squad.heroId;

				// The hero card gets null data when the squad has no hero.
				this._heroCard.Init( this._dataCenter, this._logic, this._heroId == null ? null : new HeroCardElement.Data.Owned { HeroId = this._heroId }, this._guiManager, true );

				// In the upgrade state the upgrade panel replaces the squad panel.
				if( this._trainingGround.State.stateId == "upgrade" )
				{
					this.InitializeUpgrading();
				}
				else
				{
					this.InitializeSquad( this._logic.Defs.units[this._unitDefId], squad.count );
				}
			}
		}

		private void InitializeUpgrading()
		{
			this._squadInfo.SetActive( false );
			this._upgradingInfo.gameObject.SetActive( true );
			this._upgradingInfo.Init( this._trainingGround, this._logic.TimeProvider );
		}

		private void InitializeSquad( UnitDef unit, int existedUnitsCount = 0 )
		{
			this._squadInfo.SetActive( true );
			this._upgradingInfo.gameObject.SetActive( false );

			this._squadName.text = Locale.TryGet( unit.name );
			
			var level = _dataCenter.ResearchModel.GetUnitLevel( this._unitDefId );
			// The research level is used as a zero-based index into the unit's levels and is shown
			// one-based.
			var levelDef = unit.levels[level];
			this._squadLevel.text = Locale.TryGet("formated_level", level + 1);

			var priceResource = PlayerResources.Create(levelDef.buyCost);

			var isTrainingState = _trainingGround.State.stateId == "training";
			
			this._squadBottomBlock.SetActive(!isTrainingState);
			this._squadBottomTrainingBlock.SetActive(isTrainingState);

			var capacity = _trainingGround.CalculateUnitCapacity();
			var count = existedUnitsCount;

			if (!isTrainingState)
			{
				// Example: capacity 10 with 7 units gives 3 free places, so the price is 3 times
				// one unit's gold cost and the time is 3 times trainDuration. At 0 free places,
				// the price, time, empty-space and strengthen controls are hidden and the
				// squad-full text is shown.
				var freePlace = capacity - existedUnitsCount;
				
				_priceField.Init(_spriteMap.GetSprite("gold"), freePlace * priceResource.GetResource("gold"), !_dataCenter.PlayerModel.IsResourcesEnough(priceResource));
				_durationField.Init(_spriteMap.GetSprite("time"), Converter.MsToFormatedString(levelDef.trainDuration * freePlace, omitZeroDays: false, omitZeroHours: false));
				
				_squadEmptySpaces.gameObject.SetActive(freePlace > 0);
				_priceField.gameObject.SetActive(freePlace > 0);
				_durationField.gameObject.SetActive(freePlace > 0);

				_squadStrengthenButton.gameObject.SetActive(freePlace > 0);

				_squadEmptySpaces.text = "+" + freePlace;

				_fullSquadText.gameObject.SetActive(freePlace <= 0);
				_fullSquadText.text = Locale.TryGet("squad_full");
			}
			else
			{
				// Units trained since the start are counted in whole trainDuration steps. For
				// example, 25000 ms elapsed with trainDuration 10000 adds 2 to the shown count.
				var tickCount = (int) ((_logic.TimeProvider.GetTime() - _trainingGround.State.startTime) / levelDef.trainDuration);
				count += tickCount;

				UpdateTimer();
				
				// This keeps the timer live. DisposeTrainingGroundModel stops it on reselection or
				// destroy.
				StartCoroutine(OnTraining());
			}

			_squadCapacity.Init(capacity, count);

			IResource<Sprite> resource = ResourceStorage.Instance.Get<Sprite>( unit.icon );
			
			// The sprite loads through a callback, so the image is set whenever the asset becomes
			// ready.
			resource.GetAsset( (sprite) =>
			{
				this._squadImage.sprite = sprite;
				this._squadImage.SetNativeSize();
			} );
		}
		
		public void OnCloseClicked()
		{
			_guiManager.Close( this );
		}

		void OnHeroInfoClicked()
		{
			_guiManager.Show<InfoHeroDialog>().Init( _heroId, _logic.Data.self.heroes.Values );
		}

		void OnTopChanged( GuiControllerBase controller )
		{
			if (this != controller && _tooltips != null)
			{
				foreach (var tip in _tooltips.Values)
				{
					tip.Hide();
				}
			}
		}
		
		private void OnHeroChangeClicked()
		{
			// This instance closes, so the grounds and item id are captured first. The hero-select
			// callback then opens a new TrainingDialog on the same ground.
			this.Close();
			var trainingGrounds = _trainingGrounds.Values.ToList();
			var trainingGroundItemId = this._trainingGround.ItemId;
			
			this._guiManager.Show<ScreenHeroSelect>( DisplayMode.Hide ).Init( this.CurrentHeroData, ()=>
				this._guiManager.Show<TrainingDialog>().Init(trainingGrounds, trainingGroundItemId) );
		}

		public void OnSquadChangeClicked()
		{
			this.Close();
			this._guiManager.Show<UnitSelectDialog>().InitRecruit(this._trainingGround);
		}

		public void OnSquadStrengthenClicked()
		{
			// Required space is the unit's space times the current count plus one. For example, a
			// space of 2 with 4 units needs 10; if that exceeds the ground's capacity, a message
			// is shown instead of recruiting.
			int unitSpace = _dataCenter.Defs.units[_unitDefId].requiredSpace;
			int capacity = _trainingGround.CalculateCapacity();
			unitSpace *= _trainingGround.CalculateUnitCount() + 1;

			if (unitSpace > capacity)
			{
				var dialog = _guiManager.Show<SimpleDialog>();
				dialog.InitOkDialog("not enough space", string.Format("not enough space:\nrequired:{0}\nactual:{1}", unitSpace, capacity), "okay.jpg");
				return;
			}

			// Recruiting happens in the spend callback. Close is handed to the tool as a further
			// callback.
			ResourceSpendTool.Process(this._trainingGround.CalculateUnitRecruitCost(this._unitDefId, false), this._guiManager,
				this._dataCenter.PlayerModel.GetResourcesCost,
				this._dataCenter.PlayerModel.Resources,
				(enough, builders) => this._trainingGround.RecruitUnits(this._unitDefId, !enough, false),
				this.Close);
		}

		private HeroActionData CurrentHeroData
		{
			get
			{
				var data = new HeroActionData();
				data.Type = HeroActionType.Squad;
				data.SquadId = _trainingGround.ItemId;
				return data;
			}
		}

		private void OnAddHeroClicked()
		{
			Close();
			// With no heroes owned, the premium market opens instead of hero selection.
			if (_dataCenter.HeroesModel.Heroes.Count > 0) {
				var trainingGrounds = _trainingGrounds.Values.ToList();
				var trainingGroundItemId = _trainingGround.ItemId;

				var select = _guiManager.TryGetOrCreate<ScreenHeroSelect>();
				select.Init(CurrentHeroData, () => _guiManager.Show<TrainingDialog>().Init(
						trainingGrounds, trainingGroundItemId));
			} else {
				_guiManager.TryGetOrCreate<ScreenMarket>().Init(MarketType.Premium);
			}
		}
		
		public void OnSpeedUpClicked()
		{
			// GetSpeedUpCost also refreshes the timer field. The dialog closes if the player goes
			// on to the shop from the speed-up dialog.
			var cost = GetSpeedUpCost();
			var dialog = SpeedupDialog.Show(
				_guiManager, 
				new StringsEntry("speed_up_dialog_label", "training_speed_up_dialog_question", this._unitDefId), 
				cost, 
				this._trainingGround.SpeedUp, 
				null
				);
			if( dialog != null )
			{
				dialog.OnShopEntered += Close;
			}
		}

		public void SpeedUpUpgradeClick()
		{
			// Used in the upgrade state, where the entry and the cost come from the ground's
			// ticking state info.
			var dialog = SpeedupDialog.Show(
				_guiManager, 
				this._trainingGround.TickingStateInfo.SpeedUpEntry, 
				this._trainingGround.TickingStateInfo.GetSpeedUpCost(),
				this._trainingGround.SpeedUp
				);
			if( dialog != null )
			{
				dialog.OnShopEntered += Close;
			}
		}

		private void OnUnitChanged()
		{
			int capacity = this._trainingGround.CalculateUnitCapacity();
			int count = this._trainingGround.CalculateUnitCount();
			this._squadCapacity.Init( capacity, count );

			// When the squad becomes full, the whole tab is redrawn so the full-squad layout
			// appears.
			if (capacity - count == 0)
			{
				OnTabSelected(_prevSelectedTab.GetComponent<TrainingDialogTab>());
			}
		}

		private void OnStateChanged( int itemId )
		{
			if (_trainingGround.State.stateId == "training")
			{
				var squad = _logic.Data.self.squads[_trainingGround.ItemId];
				


				// If training starts before the squad's training count is known, the redraw waits
				// for the first trainingCountChanged. That one-shot handler removes itself before
				// redrawing.
				if (squad.units.trainingCount == null)
				{
					Action<int?> cb = null; 
					cb = count =>
					{
						squad.units.trainingCountChanged -= cb;
						OnTabSelected(_prevSelectedTab.GetComponent<TrainingDialogTab>());
					};
					squad.units.trainingCountChanged += cb;
					return;
				}
			}

			OnTabSelected( this._prevSelectedTab.GetComponent<TrainingDialogTab>() );
		}

		private void UpdateTimer()
		{
			_speedUpTrainingCost.text = Formatter.SplitNumber((long)GetSpeedUpCost().GetResource("real"));
		}

		private PlayerResources GetSpeedUpCost()
		{
			var currentTime = _logic.TimeProvider.GetTime();
			// Remaining time is rounded up to whole ticks in milliseconds. For example, 2300 ms
			// left becomes 3000, so the timer never shows less time than remains.
			var endTime = Mathf.CeilToInt((float)(_trainingGround.State.endTime - currentTime) / _trainingTick / 1000) * _trainingTick * 1000;
			_trainingTimer.Init(_spriteMap.GetSprite("time"), Converter.MsToFormatedString(endTime, omitZeroDays: false, omitZeroHours: false));
			return _trainingGround.GetTrainingSpeedUpCost();
		}

		IEnumerator OnTraining()
		{
			// Each run waits one tick and restarts itself only while the ground is still training,
			// so the loop ends once the state leaves training.
			yield return new WaitForSeconds(_trainingTick);
			if (_trainingGround.State.stateId == "training")
			{
				UpdateTimer();
				StartCoroutine(OnTraining());

			}
		}

		private void OnDestroy()
		{
			// Undoes the subscriptions made in Init and OnTabSelected and stops running
			// coroutines.
			this._guiManager.TopChanged -= OnTopChanged;
			this.DisposeTrainingGroundModel();
			this._trainingGrounds = null;

			if( this._heroCard != null )
			{
				_heroCard.AddHeroClicked -= OnAddHeroClicked;
				_heroCard.ChangeHeroClicked -= OnHeroChangeClicked; ;
				_heroCard.HeroInfoClicked -= OnHeroInfoClicked;
			}
		}
		#endregion Inherited members
		
		private void DisposeTrainingGroundModel()
		{
			if( this._trainingGround != null )
			{
				this._trainingGround.UnitsChanged -= OnUnitChanged;
				this._trainingGround.StateChanged -= OnStateChanged;
			}

			// Clearing the unit def id means OnTabSelected must set it again before the squad
			// actions use it.
			this._unitDefId = null;
			this.StopAllCoroutines();
		}
	}
}
