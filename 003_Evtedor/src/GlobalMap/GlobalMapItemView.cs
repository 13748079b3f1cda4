/*
 * Shows one global-map cell as a map item with a bubble menu. The item is backed either by a live
 * GlobalMapItem model (an open cell) or only by its cell definition. The model-based Init stores
 * its dependencies and subscribes to player, reward and takeover-time events and to the camera's
 * drag start, then calls the def-based Init, which creates the object from the def's prefab id.
 * Model events rebuild the menu buttons or the bubble. A click selects the cell only when it is
 * open, and reports coordinates to Clicked listeners only for cells without a model. OnDestroy and
 * Dispose both remove the model, player and camera subscriptions.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
	public class GlobalMapItemView : MapItemBase
	{
		/// <summary>
		/// Found among children, including inactive ones, when the menu manager is created; every
		/// menu and bubble call is skipped while it is null.
		/// </summary>
		protected GlobalMapItemMenuManager 		_menuManager;
		/// <summary>
		/// Null for cells that are not open; that case switches UpdateBubble to the def-based
		/// bubble and makes clicks report coordinates.
		/// </summary>
		protected GlobalMapItem 				_model;
		protected GlobalMapCellDef 				_cellDef;
		protected ITickScheduler 				_tickScheduler;
		protected GuiManager 					_guiManager;
		private GameCamera _camera;
		/// <summary>
		/// The single tutorial arrow instance, or null when none is shown.
		/// </summary>
		private GameObject _arrow;

		/// <summary>
		/// The argument carries the cell's coordinates only when the view has no model; for
		/// model-backed cells it is null.
		/// </summary>
		public event Action<Vector2?> Clicked;
		/// <summary>
		/// Raised with the model's cell id and the menu's open state; not raised while no model is
		/// set.
		/// </summary>
		public event Action<string, bool> MenuStatusChanged;

		protected override MapItemMenuManager MenuManager
		{
			get { return _menuManager; }
		}

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{}

		protected override void CreateMenuManager()
		{
			// Passing true includes inactive children, so a menu manager that starts disabled is
			// still found.
			_menuManager = gameObject.GetComponentInChildren<GlobalMapItemMenuManager>(true);
			if (_menuManager != null)
			{
				_menuManager.MenuStatusChanged += MenuManagerOnMenuStatusChanged;
				_menuManager.SetParent(_mapObject);
			}
		}

		private void MenuManagerOnMenuStatusChanged(bool b)
		{
			if (MenuStatusChanged != null && _model != null)
				MenuStatusChanged(_model.CellId, b);
		}

		/// <summary>
		/// Sets the model, data center and GUI manager that the event handlers read, then
		/// subscribes, so handlers never run against unset fields.
		/// </summary>
		public virtual void Init(GlobalMapItem model, DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler)
		{
			_guiManager = guiManager;
			_model = model;
			SetDataCenter(dataCenter);
			_tickScheduler = tickScheduler;

			// Each subscription made here is removed again in both OnDestroy and Dispose.
			_dataCenter.PlayerModel.NewResourceTypeAvailable += OnNewResourceTypeAvailable;
			_model.PlayerIdChanged += OnPlayerIdChanged;
			_model.RewardChanged += OnRewardChanged;
			_model.TakeoverTimeChanged += OnTakeoverTimeChanged;
			_camera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
			_camera.DragStarted += OnCameraDragStarted;

			// The def comes from the model, so _model and _cellDef describe the same cell.
			Init(model.Def, dataCenter);
		}

		private void OnCameraDragStarted()
		{
			if (IsThisSelected)
				ClearSelection();
		}

		private void OnNewResourceTypeAvailable(string resType)
		{
			InitMenuButtons();
		}

		private void OnPlayerIdChanged(string cellId, string playerId)
		{
			InitMenuButtons();
			UpdateBubble();
		}

		private void OnRewardChanged()
		{
			InitMenuButtons();
		}

		private void OnTakeoverTimeChanged(long time)
		{
			UpdateBubble();
		}

		public void Init(GlobalMapCellDef cellDef, DataCenter dataCenter)
		{
			_cellDef = cellDef;
			SetDataCenter(dataCenter);
			// Marks the item as not moveable before its object is created.
			_moveable = false;

			CreateObject(GetPrefabId());
		}

		protected virtual string GetPrefabId()
		{
			return _cellDef == null ? null : _cellDef.prefabId;
		}

		protected virtual IPopupInitializer CreatePopupInitializer()
		{
			// Without a model, Setup receives null instead of a popup initializer.
			return _model == null ? null : new GlobalMapItemPopupInitializer(_model, _dataCenter, DynamicCanvas.CanvasRect.size);
		}

		protected override void InitMenu()
		{
			base.InitMenu();
			if (_menuManager != null)
			{
				_menuManager.Setup(CreatePopupInitializer());
				_menuManager.SetTopGuiAnchor(ViewData.TopGuiAnchor);
			}
		}

		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();

			// Builds the bubble as soon as the map object exists; later refreshes come from owner
			// and takeover-time changes.
			UpdateBubble();
		}

		public void UpdateBubble()
		{
			if (_menuManager != null)
			{
				// The same pointer handlers go to every bubble variant, so the bubble reacts like
				// the cell itself.
				var callbacks = new Dictionary<EventTriggerType, UnityAction<BaseEventData>>
				{
					{EventTriggerType.PointerClick, OnPointerClick},
					{EventTriggerType.PointerDown, OnPointerDown},
					{EventTriggerType.PointerUp, OnPointerUp},
					{EventTriggerType.Drag, OnDrag},
					{EventTriggerType.Deselect, OnDeselected}
				};

				if (_model != null)
				{
					// Reads the current entry from the global map model by cell id rather than
					// using _model directly.
					var model = _dataCenter.GlobalMapModel.GetOpenCell(_model.CellId);
					var carrier = _model as CarrierMapItem;

					if(carrier == null)
					{
						// Foreign ownership is decided by comparing the cell's owner with the
						// local player id.
						var isNotPlayer = model.PlayerId != _dataCenter.PlayerModel.PlayerId;
						_menuManager.SetupBubble(model, isNotPlayer, callbacks);
					}
					else
					{
						// Carrier cells get the clan logo, clan level and clan defs instead of the
						// ownership flag.
						_menuManager.SetupBubble(model, carrier.ClanLogo, carrier.ClanLevel, _dataCenter.Defs.clan, callbacks);
					}
				}
				else if(!(_cellDef is GlobalMapCellMineDef))
				{
					// Without a model, mine cells get no bubble. Other cells get one when they
					// link to no preceding city, or when that city is open and was ever taken over
					// or is owned.
					var nearestPrevCity = GetNearestPrevCity(_cellDef);
					if (nearestPrevCity != null)
					{
						var openCell = _dataCenter.GlobalMapModel.GetOpenCell(nearestPrevCity);
						if (openCell != null)
						{
							if (openCell.IsEverTakeover || openCell.IsOwn)
							{
								SetupBubble(_cellDef, callbacks);
							}
						}
					}
					else
					{
						SetupBubble(_cellDef, callbacks);
					}
				}
			}
		}

		private void SetupBubble(GlobalMapCellDef cellDef, Dictionary<EventTriggerType, UnityAction<BaseEventData>> callbacks)
		{
			int? level = null;
			// Level stays null when the cell has no default NPC map id or that id is missing from
			// npcBases.
			if (cellDef.npcDefaultMapId != null && _dataCenter.Defs.npcBases.ContainsKey(cellDef.npcDefaultMapId))
				level = _dataCenter.Defs.npcBases[cellDef.npcDefaultMapId].level;

			_menuManager.SetupBubble(cellDef, level, callbacks);
		}

		/// <summary>
		/// Follows buyRestriction.openCell links until it reaches a city def and returns that
		/// city's id. For zone A -&gt; zone B -&gt; city C, A yields C. An id absent from the cells
		/// table is returned as it is, and a non-city link with no further restriction yields null.
		/// </summary>
		private string GetNearestPrevCity(GlobalMapCellDef cellDef)
		{
			string prevId = null;
			if(cellDef.buyRestriction != null && cellDef.buyRestriction.openCell != null && cellDef.buyRestriction.openCell.id != null)
				prevId = cellDef.buyRestriction.openCell.id;
			if (prevId != null && _dataCenter.Defs.globalMap.cells.ContainsKey(prevId))
			{
				var prevDef = _dataCenter.Defs.globalMap.cells[prevId];
				if (!(prevDef is GlobalMapCellCityDef))
				{
					return GetNearestPrevCity(prevDef);
				}
			}
			return prevId;
		}

		public override void OnPointerClick(BaseEventData eventData)
		{
			_pressTime = -1f;
			// A click that ends a drag leaves the selection unchanged.
			if (!((PointerEventData) eventData).dragging)
			{
				// Selection requires the cell to be open in the global map model; clicking a
				// closed cell clears any selection.
				if (_dataCenter.GlobalMapModel.IsCellOpen(_cellDef.coords.x, _cellDef.coords.y))
					SetSelected();
				else
					ClearSelection();
			}

			// Clicked fires for drags too, not only for plain clicks.
			if (Clicked != null)
			{
				Vector2? coords = null;
				if (_model == null)
					coords = new Vector2(_cellDef.coords.x, _cellDef.coords.y);
				Clicked(coords);
			}
		}

		#region LifecycleRegion

		/// <summary>
		/// Removes the same subscriptions as Dispose, plus the menu status handler and all Clicked
		/// listeners.
		/// </summary>
		public override void OnDestroy()
		{
			if (_camera != null)
				_camera.DragStarted -= OnCameraDragStarted;

			if (_menuManager != null)
				_menuManager.MenuStatusChanged -= MenuManagerOnMenuStatusChanged;
			if (_model != null)
			{
				_model.RewardChanged -= OnRewardChanged;
				_model.PlayerIdChanged -= OnPlayerIdChanged;
				_model.TakeoverTimeChanged -= OnTakeoverTimeChanged;
				_dataCenter.PlayerModel.NewResourceTypeAvailable -= OnNewResourceTypeAvailable;
			}
			Clicked = null;
			base.OnDestroy();
		}

		#endregion

		public GlobalMapItem GetModel()
		{
			return _model;
		}

		/// <summary>
		/// Detaches the view from its model and camera at once; Destroy only takes effect later.
		/// </summary>
		public void Dispose()
		{
			HideArrow();
			if (_camera != null)
				_camera.DragStarted -= OnCameraDragStarted;
			if (_model != null)
			{
				_model.RewardChanged -= OnRewardChanged;
				_model.PlayerIdChanged -= OnPlayerIdChanged;
				_model.TakeoverTimeChanged -= OnTakeoverTimeChanged;
				_dataCenter.PlayerModel.NewResourceTypeAvailable -= OnNewResourceTypeAvailable;
			}
		}

		/// <summary>
		/// The tutorial arrow over the cell; rotation goes to the shader's _Direction as in the
		/// battle's arrow. One arrow at a time.
		/// </summary>
		public void ShowArrow(float rotation)
		{
			HideArrow();
			var prefab = Resources.Load<GameObject>("Prefabs/Tutorial/BuildingTutorialArrow/BuildingTutorialArrow");
			_arrow = (GameObject)Instantiate(prefab, transform.position, Quaternion.identity);
			// Passing true keeps the world position where the arrow was spawned, and from then on
			// the arrow moves with the cell.
			_arrow.transform.SetParent(transform, true);
			var arrowRenderer = _arrow.GetComponentInChildren<Renderer>();
			// Renderer.material gives this arrow its own material instance, so setting the
			// direction affects no other renderer.
			if (arrowRenderer != null)
				arrowRenderer.material.SetFloat("_Direction", rotation);
		}

		public void HideArrow()
		{
			if (_arrow != null)
				Destroy(_arrow);
			_arrow = null;
		}

		public void Hilight()
		{
			var renderHelper = GetComponentInChildren<Fx.RenderHelper>();
			// Animates between a dark blue and a light blue; Unhilight restores the default
			// material.
			if (renderHelper != null)
				renderHelper.AnimateColors(new Color(0f, 0f, 0.3f, 1f), new Color(0.3f, 0.3f, 1f, 1f), 0.7f);
		}

		public void Unhilight()
		{
			var renderHelper = GetComponentInChildren<Fx.RenderHelper>();
			if (renderHelper != null)
				renderHelper.SetDefaultMaterial();
		}

		public void SetBubbleInteractable(bool value)
		{
			// Both bubble setters do nothing until a menu manager has been found.
			if (_menuManager != null)
				_menuManager.SetBubbleInteractable(value);
		}

		public void SetBubbleVisibleWithFade(bool visible)
		{
			if (_menuManager != null)
				_menuManager.SetBubbleVisibleWithFade(visible);
		}
	}
}
