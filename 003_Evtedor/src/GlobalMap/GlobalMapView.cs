/*
 * Presents the global map model as scene objects: a fog-of-war grid, per-cell price tags and
 * clouds, and one item view per cell id. The constructor subscribes to player resource changes,
 * and Init must then be called with the map object to hook model events, read the fog, lightmap
 * and placement components, and hide the map until SetEnabled(true). Cell visuals are built from
 * definitions plus model state once the model reports initialization, then refreshed piecemeal as
 * items appear, change owner or change state. Clicks from the placement or item views run through
 * OnClick into selection, alerts or a purchase popup. Effects are queued by AddEffect and spawned
 * only when PlayEffects runs.
 */
namespace Evtedor.GlobalMap
{
	using System;
	using System.Collections.Generic;

	using lanvetor.evtedor.defData;
	using lanvetor.evtedor.vector;

	using Evtedor.Battle;
	using Evtedor.Common;
	using Evtedor.Gui;
	using Evtedor.Gui.Controllers;
	using Evtedor.Models;
	using Evtedor.Tools;
	using Evtedor.Views.Behaviours;
	using Evtedor.Views.Common;

	using Assets.Scripts.Evtedor.Common;

	using UnityEngine;

	using Elravan.Audio;
	using Elravan.Common;
	using Elravan.Common.Resources;
	using Elravan.Locale;
	using Elravan.Resources;
	using Elravan.Server;

	using Object = UnityEngine.Object;

	/// <summary>
	/// Teardown is split: Dispose only removes the resource handler, while Uninit unhooks model
	/// events and destroys the map object, so both are needed.
	/// </summary>
	public class GlobalMapView : IDisposable, IClickEventListener
	{
		public enum EffectType
		{
			None,
			Explosion,
			Fireworks,
		}

		/// <summary>
		/// A queued effect request; when view is set, its bubble fades out while the effect plays
		/// and fades back in when the effect mesh reports it has finished.
		/// </summary>
		private class Effect
		{
			public Vector3 position;
			public EffectType type;
			public string sound;
			public GlobalMapItemView view;
		}

		/// <summary>
		/// When non-null, OnClick ignores every cell whose id differs, including clicks that hit no
		/// cell at all.
		/// </summary>
		public string ClickableCell { get; set; }

		public FogData FogData { get; private set; }

		/// <summary>
		/// The single prefab loaded for every item view; the factory specializes each instance from
		/// its cell definition.
		/// </summary>
		private const string _mainPrefabName = "Common/GlobalItemBase";

		private readonly GlobalMapModel _mapModel;
		private readonly DataCenter _dataCenter;
		private readonly GuiManager _guiManager;
		private readonly GlobalViewFactory _viewFactory;
		/// <summary>
		/// One view per cell id; AddGlobalMapItem replaces an existing entry and DestroyMapItemView
		/// disposes and removes it.
		/// </summary>
		private readonly Dictionary<string, GlobalMapItemView> _views = new Dictionary<string, GlobalMapItemView>();

		private SetLightmapPerPrefab _lightMapSettings;
		private GameObject _globalMap;
		private FogOfWar _fogOfWar;
		private GlobalMapItemPlacement _cellPlacement;
		/// <summary>
		/// Grid coordinates of the cell currently painted Selected in the fog; null when nothing is
		/// selected.
		/// </summary>
		private Vector2? _selectedCell;
		/// <summary>
		/// Set only by the model's GlobalMapInitialized event; cell passes and resource refreshes
		/// do nothing until it is true.
		/// </summary>
		private bool _globalMapInitialized;
		/// <summary>
		/// Marked by OnClick, SelectCell, SelectItem and item clicks; the placement's Click handler
		/// consumes it and clears the selection when nothing marked the click.
		/// </summary>
		private bool _isValidClick;

		private List<Effect> _effects = new List<Effect>();

		public GlobalMapView(DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler)
		{
			_mapModel = dataCenter.GlobalMapModel;
			_dataCenter = dataCenter;
			_guiManager = guiManager;
			// Removed again in Dispose.
			_dataCenter.PlayerModel.ResourceChanged += OnResourceChanged;
			_viewFactory = new GlobalViewFactory(dataCenter, _guiManager, tickScheduler);
		}

		public event Action Initialized;

		public event Action<string, bool> MenuStatusChanged;

		public event Action<string> OnCellClick;

		/// <summary>
		/// Returns null when no view exists for the id.
		/// </summary>
		public GlobalMapItemView GetItem(string cellId)
		{
			GlobalMapItemView g;
			this._views.TryGetValue(cellId, out g);
			return g;
		}

		/// <summary>
		/// Model handlers are attached before InitGlobalMap, so a GlobalMapInitialized raised later
		/// triggers the first full cell pass; calling Init twice would attach every handler twice.
		/// </summary>
		public void Init(GameObject globalMap)
		{
			this._mapModel.MapItemCreated += CreateMapItemView;
			this._mapModel.MapItemDestroyed += DestroyMapItemView;
			this._mapModel.GlobalMapInitialized += OnGlobalMapInitialized;
			this._mapModel.MapItemOwnerChanged += OnGlobalMapItemOwnerChanged;
			this._mapModel.MapItemStateChanged += OnGlobalMapItemStateChanged;
			this.InitGlobalMap(globalMap);
			this.SetupCamera();
		}

		public void ClearSelection()
		{
			this.SetSelectedCell(null);
			MapItemBase.ClearSelection();
		}

		public void SetEnabled(bool enabled)
		{
			// The map's parent object is what gets toggled; returning when its state already
			// matches means the Initialize calls run only on a real switch to enabled.
			if (this._globalMap == null || this._globalMap.transform.parent.gameObject.activeSelf == enabled)
			{
				return;
			}
			if (enabled)
			{
				// Fog data and lightmap settings are re-initialized before the map becomes visible
				// again.
				if (this.FogData != null)
				{
					this.FogData.Initialize();
				}
				if (this._lightMapSettings != null)
				{
					this._lightMapSettings.Initialize();
				}
			}
			this._globalMap.transform.parent.gameObject.SetActive(enabled);
		}

		public void Uninit()
		{
			this._mapModel.MapItemCreated -= CreateMapItemView;
			this._mapModel.MapItemDestroyed -= DestroyMapItemView;
			this._mapModel.GlobalMapInitialized -= OnGlobalMapInitialized;
			this._mapModel.MapItemOwnerChanged -= OnGlobalMapItemOwnerChanged;
			this._mapModel.MapItemStateChanged -= OnGlobalMapItemStateChanged;
			if (this._globalMap != null)
			{
				Object.Destroy(this._globalMap);
			}
		}

		private void SetupCamera()
		{
			GameCamera camera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
			// Starting a camera drag drops the selected cell; this handler is never removed.
			camera.DragStarted += delegate ()
			{
				this.SetSelectedCell(null);
			};
		}

		private void InitGlobalMap(GameObject globalMap)
		{
			this._globalMap = globalMap;
			if (this._globalMap == null)
			{
				throw new Exception("Error initializing global map. Object is null");
			}
			GameObjectManager.Instance.MoveToParent(GoType.GlobalMap, this._globalMap.transform);
			this.FogData = this._globalMap.GetComponent<FogData>();
			this._lightMapSettings = this._globalMap.GetComponent<SetLightmapPerPrefab>();
			this._cellPlacement = this._globalMap.GetComponent<GlobalMapItemPlacement>();
			// Resets the flag after every click, so each flag set covers a single placement click.
			this._cellPlacement.Click += delegate
			{
				if (!this._isValidClick)
				{
					this.ClearSelection();
				}
				this._isValidClick = false;
			};
			this._fogOfWar = this._globalMap.GetComponent<FogOfWar>();
			// Does nothing here unless the model has already reported initialization.
			this.TryInitializeCells();
			// Registers this object, which receives world-space clicks through OnClick(Vector2).
			this._globalMap.GetComponentInChildren<LevelEventHandler>().SetListener(this);
			// The map starts hidden; Initialized is raised only after all components are wired.
			this.SetEnabled(false);
			if (this.Initialized != null)
			{
				this.Initialized();
			}
		}

		/// <summary>
		/// Derives a cell's state in priority order Open, Locked, Unavailable and pushes it to the
		/// fog, clouds, price tags and item views; an id missing from the definitions throws.
		/// Unavailable cells that are buyable and have a cost get a price tag whose flag says
		/// whether the player can afford it, and cells other than zone or decor get a view created,
		/// or their bubble refreshed unless they are mines. Example: a locked cell at (3,4) is
		/// written Locked with a cloud and its price tag left as is.
		/// </summary>
		private void HandleCell(string cellId)
		{
			GlobalMapCellDef globalMapCellDef = this._dataCenter.Defs.globalMap.cells[cellId];
			int x = globalMapCellDef.coords.x;
			int y = globalMapCellDef.coords.y;
			if (!this._cellPlacement.InBounds(x, y))
			{
				return;
			}
			CellState state;
			if (this._mapModel.IsCellOpen(cellId))
			{
				state = CellState.Open;
				this._cellPlacement.HideCellPrice(x, y);
			}
			else if (this._mapModel.IsCellLocked(cellId))
			{
				state = CellState.Locked;
			}
			else
			{
				state = CellState.Unavailable;
				if (this._mapModel.IsCellBuyable(cellId) && globalMapCellDef.cost != null)
				{
					PlayerResources resources = PlayerResources.Create(globalMapCellDef.cost);
					bool show = this._dataCenter.PlayerModel.IsResourcesEnough(resources);
					this._cellPlacement.ShowCellPrice(x, y, resources, show);
				}
				if (globalMapCellDef.type != "zone")
				{
					if (globalMapCellDef.type != "decor")
					{
						if (!this._views.ContainsKey(cellId))
						{
							this.AddGlobalMapItem(cellId, globalMapCellDef, null);
						}
						else if (globalMapCellDef.type != "mine")
						{
							this._views[cellId].UpdateBubble();
						}
					}
				}
			}
			// Only writes state; callers must call Apply on the fog afterwards.
			this._fogOfWar.SetCellState(x, y, state);
			this._cellPlacement.SetCloud(x, y, state == CellState.Locked);
		}

		/// <summary>
		/// Coordinates outside the grid or without a cell id are skipped.
		/// </summary>
		private void HandleCell(int x, int y)
		{
			if (!this._cellPlacement.InBounds(x, y))
			{
				return;
			}
			string cellId = this._mapModel.GetCellId(x, y);
			if (string.IsNullOrEmpty(cellId))
			{
				return;
			}
			this.HandleCell(cellId);
		}

		private void TryInitializeCells()
		{
			// The fog grid is sized from the placement before the first full pass.
			if (this._globalMapInitialized && this._fogOfWar != null)
			{
				this._fogOfWar.Init(this._cellPlacement.Width, this._cellPlacement.Height, this._cellPlacement.CellSize);
				this.HandleAllCells();
			}
		}

		/// <summary>
		/// Re-evaluates every defined cell, then applies the fog once for the whole batch.
		/// </summary>
		private void HandleAllCells()
		{
			if (this._globalMapInitialized && this._fogOfWar != null)
			{
				foreach (string cellId in this._dataCenter.Defs.globalMap.cells.Keys)
				{
					this.HandleCell(cellId);
				}
				this._fogOfWar.Apply();
			}
		}

		/// <summary>
		/// Acts only on open cells, queuing effects first while the old view still exists. For a
		/// zone, the local player's capture removes its view and another owner gets one added, then
		/// city views are rebuilt; a city change re-evaluates every cell. The main screen's battle
		/// report count is refreshed when that screen exists.
		/// </summary>
		private void OnGlobalMapItemOwnerChanged(string cellId, string playerId)
		{
			GlobalMapItem openCell = this._mapModel.GetOpenCell(cellId);
			if (openCell == null)
			{
				return;
			}
			this.DeployEffects(cellId, openCell);
			if (openCell.Def.type != null)
			{
				if (openCell.Def.type == "zone")
				{
					if (openCell.PlayerId == _dataCenter.PlayerModel.PlayerId && _views.ContainsKey(cellId))
					{
						DestroyMapItemView(cellId);
					}

					if (openCell.PlayerId != _dataCenter.PlayerModel.PlayerId && !_views.ContainsKey(cellId))
					{
						AddGlobalMapItem(cellId, openCell.Def, openCell);
					}

					// AddGlobalMapItem destroys an existing view before adding, so this rebuilds
					// every open city's view.
					this.UpdateCities();
				}
				else if (openCell.Def.type == "city")
				{
					this.HandleAllCells();
				}
			}
			ScreenMain screenMain = _guiManager.TryGet<ScreenMain>();
			if (screenMain != null)
			{
				screenMain.UpdateNewBattleReportsCount();
			}
		}

		/// <summary>
		/// Queues an effect only when the cell now belongs to the local player and has a view:
		/// zones explode with the view's destroy sound, while cities, mines and keys get fireworks.
		/// A sound is attached only when the view has ViewData.
		/// </summary>
		private void DeployEffects(string cellId, GlobalMapItem cellItem)
		{
			if (cellItem.PlayerId != this._dataCenter.PlayerModel.PlayerId || !this._views.ContainsKey(cellId))
			{
				return;
			}
			GlobalMapItemView item = this.GetItem(cellId);
			EffectType effectType = EffectType.None;
			string sound = null;
			if (cellItem.Def.type == "zone")
			{
				effectType = EffectType.Explosion;
				if (item.ViewData != null)
				{
					sound = item.ViewData.BattleAudio.DestroySound;
				}
			}
			else if (cellItem.Def.type == "city" || cellItem.Def.type == "mine" || cellItem.Def.type == "key")
			{
				effectType = EffectType.Fireworks;
				if (item.ViewData != null)
				{
					sound = "sound_firework";
				}
			}
			if (effectType != EffectType.None)
			{
				this.AddEffect(effectType, item.gameObject.transform.position, sound, item);
			}
		}

		private void UpdateCities()
		{
			foreach (string cellId in this._dataCenter.Defs.globalMap.cells.Keys)
			{
				if (this._mapModel.IsCellOpen(cellId))
				{
					GlobalMapItem openCell = this._mapModel.GetOpenCell(cellId);
					GlobalMapCellDef globalMapCellDef = this._dataCenter.Defs.globalMap.cells[cellId];
					if (globalMapCellDef.type == "city")
					{
						this.AddGlobalMapItem(cellId, globalMapCellDef, openCell);
					}
				}
			}
		}

		/// <summary>
		/// Only a key item reaching the "idle" state triggers a full pass; other items and states
		/// are ignored.
		/// </summary>
		private void OnGlobalMapItemStateChanged(string cellId, string state)
		{
			KeyMapItem keyMapItem = this._mapModel.GetOpenCell(cellId) as KeyMapItem;
			if (keyMapItem != null)
			{
				if (state == "idle")
				{
					this.HandleAllCells();
				}
			}
		}

		private void OnGlobalMapInitialized()
		{
			this._globalMapInitialized = true;
			this.TryInitializeCells();
		}

		/// <summary>
		/// Unknown ids are ignored; the view is disposed before its object is destroyed and the
		/// entry removed last.
		/// </summary>
		private void DestroyMapItemView(string cellId)
		{
			if (!this._views.ContainsKey(cellId))
			{
				return;
			}
			GlobalMapItemView globalMapItemView = this._views[cellId];
			globalMapItemView.Dispose();
			Object.Destroy(globalMapItemView.gameObject);
			this._views.Remove(cellId);
		}

		/// <summary>
		/// Skips cells without a prefab, zones with neither an NPC nor a player map, zones owned by
		/// the local player, and carriers with no model item. The prefab arrives through an
		/// asynchronous callback, so the view enters _views only then; the duplicate check sits
		/// inside the callback, so the later of two overlapping requests replaces the earlier view.
		/// </summary>
		private void AddGlobalMapItem(string cellId, GlobalMapCellDef cellDef, GlobalMapItem item)
		{
			if (string.IsNullOrEmpty(cellDef.prefabId))
			{
				return;
			}
			if (item != null)
			{
				if (string.IsNullOrEmpty(item.NpcMapId) && item.PlayerMapId == null && cellDef.type == "zone")
				{
					return;
				}
				if (cellDef.type == "zone" && item.PlayerId == this._dataCenter.PlayerModel.PlayerId)
				{
					return;
				}
			}
			else if (cellDef.type == "carrier")
			{
				return;
			}
			IResource<Object> resource = ResourceStorage.Instance.Get<Object>(_mainPrefabName);
			resource.GetAsset(delegate (Object prefab)
			{
				// The cast yields null when the asset is not a GameObject, and then no view is
				// made.
				GameObject itemObject = Object.Instantiate(prefab, _cellPlacement.GetCoords(cellDef.coords.x, cellDef.coords.y), Quaternion.identity) as GameObject;
				if (itemObject == null)
				{
					return;
				}
				GameObjectManager.Instance.MoveToParent(GoType.GlobalMap, itemObject.transform);
				itemObject.name = cellId;
				if (_views.ContainsKey(cellId))
				{
					DestroyMapItemView(cellId);
				}
				GlobalMapItemView globalMapItemView = _viewFactory.Create(itemObject, cellDef, item);
				// Clicks with coordinates go through the normal cell click path; clicks without
				// them only mark the click handled and clear the selection.
				globalMapItemView.Clicked += delegate (Vector2? coords)
				{
					if (coords.HasValue)
					{
						OnClick((int)coords.Value.x, (int)coords.Value.y);
					}
					else
					{
						_isValidClick = true;
						SetSelectedCell(null);
					}
				};
				// Adds the handlers subscribed to this class's MenuStatusChanged at the moment the
				// asset loads; handlers added later are not forwarded by this view.
				globalMapItemView.MenuStatusChanged += MenuStatusChanged;
				this._views.Add(cellId, globalMapItemView);
			});
		}

		/// <summary>
		/// Handles a newly created model item: adds its view, hides its price and opens its fog
		/// cell. After initialization, a non-carrier item re-evaluates its four neighbours, which
		/// may have become buyable; an item at (5,2) refreshes (6,2), (4,2), (5,3) and (5,1). A
		/// zone owned by another player also rebuilds city views.
		/// </summary>
		private void CreateMapItemView(GlobalMapItem item)
		{
			int x = item.Def.coords.x;
			int y = item.Def.coords.y;
			// As in HandleCell, a cell outside the placement's grid has nothing to show.
			if (!this._cellPlacement.InBounds(x, y))
			{
				return;
			}
			this.AddGlobalMapItem(item.CellId, item.Def, item);
			this._cellPlacement.HideCellPrice(x, y);
			this._fogOfWar.SetCellState(x, y, CellState.Open);
			if (this._globalMapInitialized && !(item is CarrierMapItem))
			{
				this.HandleCell(x + 1, y);
				this.HandleCell(x - 1, y);
				this.HandleCell(x, y + 1);
				this.HandleCell(x, y - 1);
			}
			this._fogOfWar.Apply();
			if (this._globalMapInitialized && item.Def.type == "zone")
			{
				if (item.PlayerId != this._dataCenter.PlayerModel.PlayerId)
				{
					this.UpdateCities();
				}
			}
		}

		/// <summary>
		/// A different previous selection is first restored to its real state through HandleCell,
		/// then the new cell is painted Selected. Passing the current cell again leaves the fog
		/// untouched, but the popup is hidden in every case.
		/// </summary>
		private void SetSelectedCell(Vector2? cell)
		{
			if (this._selectedCell != null && this._selectedCell != cell)
			{
				Vector2 oldCoords = this._selectedCell.Value;
				this.HandleCell((int)oldCoords.x, (int)oldCoords.y);
				this._fogOfWar.Apply();
			}
			if (cell != null && this._fogOfWar != null && this._selectedCell != cell)
			{
				Vector2 cellCoords = cell.Value;
				this._fogOfWar.SetCellState((int)cellCoords.x, (int)cellCoords.y, CellState.Selected);
				this._fogOfWar.Apply();
			}
			this._selectedCell = cell;
			this._cellPlacement.HideCellPopup();
		}

		/// <summary>
		/// Converts world coordinates to grid coordinates; the int casts truncate toward zero.
		/// </summary>
		public void OnClick(Vector2 coords)
		{
			Vector2 cell = this._cellPlacement.GetCell(coords);
			int cellX = (int)cell.x;
			int cellY = (int)cell.y;
			this.OnClick(cellX, cellY);
		}

		/// <summary>
		/// Every click marks itself handled and clears the selection before any check, and
		/// OnCellClick fires even for empty, open or locked cells. Only a buyable cell reaches the
		/// purchase popup.
		/// </summary>
		private void OnClick(int cellX, int cellY)
		{
			this._isValidClick = true;
			this.SetSelectedCell(null);
			string cellId = this._mapModel.GetCellId(cellX, cellY);
			if (this.ClickableCell != null && this.ClickableCell != cellId)
			{
				return;
			}

			Action<string> action = this.OnCellClick;
			if (action != null)
			{
				action(cellId);
			}

			if (string.IsNullOrEmpty(cellId))
			{
				Debug.Log("No cell at coords (" + cellX + ", " + cellY + ")");
				return;
			}
			if (this._mapModel.IsCellOpen(cellId))
			{
				Debug.Log("Cell (" + cellX + ", " + cellY + ") is already open");
				return;
			}
			if (this._mapModel.IsCellLocked(cellId))
			{
				Debug.Log("Cell (" + cellX + ", " + cellY + ") is under hard fog");
				return;
			}
			// A decor cell fails silently. With an open non-carrier neighbour, the block must be a
			// buy restriction, so the alert names the restricting city or key cell; with no such
			// neighbour the cell is not adjacent and a different alert is shown.
			if (!this._mapModel.IsCellBuyable(cellId))
			{
				GlobalMapCellDef globalMapCellDef = this._dataCenter.Defs.globalMap.cells[cellId];
				if (globalMapCellDef.type == "decor")
				{
					return;
				}
				if (this.IsOpenNeighbour(cellX + 1, cellY) || this.IsOpenNeighbour(cellX - 1, cellY) || this.IsOpenNeighbour(cellX, cellY + 1) || this.IsOpenNeighbour(cellX, cellY - 1))
				{
					string id = globalMapCellDef.buyRestriction.openCell.id;
					if (!string.IsNullOrEmpty(id))
					{
						string cellName = string.Empty;
						GlobalMapCellDef restrictionCellDef = null;
						if (this._dataCenter.Defs.globalMap.cells.ContainsKey(id))
						{
							restrictionCellDef = this._dataCenter.Defs.globalMap.cells[id];
						}
						// Only city and key definitions carry a name for the alert.
						if (restrictionCellDef is GlobalMapCellCityDef)
						{
							cellName = (restrictionCellDef as GlobalMapCellCityDef).name;
						}
						else if (restrictionCellDef is GlobalMapCellKeyDef)
						{
							cellName = (restrictionCellDef as GlobalMapCellKeyDef).name;
						}
						this._guiManager.ShowAlert(Locale.TryGet("cell_unavailable", new object[]
						{
						Locale.TryGet(cellName)
						}));
					}
				}
				else
				{
					this._guiManager.ShowAlert(Locale.TryGet("cell_not_nearest", new object[0]));
				}
				Debug.Log("Cell (" + cellX + ", " + cellY + ") is not buyable (either neighbour cell is not open or restriction is not met)");
				return;
			}
			this.SelectCell(cellId, true);
		}

		/// <summary>
		/// A neighbour counts when it is inside the grid, open, and not a carrier.
		/// </summary>
		private bool IsOpenNeighbour(int x, int y)
		{
			return this._cellPlacement.InBounds(x, y) && this._mapModel.GetOpenCell(x, y) != null && !(this._mapModel.GetOpenCell(x, y) is CarrierMapItem);
		}

		/// <summary>
		/// Selects the cell and shows a popup with its cost; an id missing from the definitions
		/// throws. Confirming runs the resource spend flow, whose callback sends OpenCell with the
		/// second argument set when resources were not enough and shows an overlay for the returned
		/// task.
		/// </summary>
		public void SelectCell(string cellId, bool setValidClick = true)
		{
			if (setValidClick)
			{
				this._isValidClick = true;
			}
			Vector coords = this._dataCenter.Defs.globalMap.cells[cellId].coords;
			this.SetSelectedCell(new Vector2(coords.x, coords.y));
			PlayerResources cost = PlayerResources.Create(this._dataCenter.Defs.globalMap.cells[cellId].cost);
			this._cellPlacement.ShowCellPopup(coords.x, coords.y, cost, delegate ()
			{
				ResourceSpendTool.Process(cost, this._guiManager, this._dataCenter.PlayerModel.GetResourcesCost, this._dataCenter.PlayerModel.Resources, delegate (bool enough, bool builders)
				{
					BatchOverlayPresenter batchOverlayPresenter = new BatchOverlayPresenter(this._guiManager);
					SendBatchTask task = this._mapModel.OpenCell(cellId, !enough);
					batchOverlayPresenter.ShowOverlay(task, null, null);
				}, null);
			});
		}

		/// <summary>
		/// An unknown id is ignored entirely, without marking the click handled.
		/// </summary>
		public void SelectItem(string cellId, bool setValidClick = true)
		{
			GlobalMapItemView item = this.GetItem(cellId);
			if (item == null)
			{
				return;
			}
			if (setValidClick)
			{
				this._isValidClick = true;
			}
			item.SetSelected();
		}

		/// <summary>
		/// Refreshes affordability on every price tag, using the same conditions as HandleCell; the
		/// changed type and value are not used, and the fog is not touched.
		/// </summary>
		private void OnResourceChanged(string resType, int value)
		{
			if (!this._globalMapInitialized || this._fogOfWar == null)
			{
				return;
			}
			foreach (KeyValuePair<string, GlobalMapCellDef> pair in this._dataCenter.Defs.globalMap.cells)
			{
				int x = pair.Value.coords.x;
				int y = pair.Value.coords.y;
				if (this._cellPlacement.InBounds(x, y) && !this._mapModel.IsCellOpen(pair.Key) && !this._mapModel.IsCellLocked(pair.Key) && this._mapModel.IsCellBuyable(pair.Key) && pair.Value.cost != null)
				{
					PlayerResources resources = PlayerResources.Create(pair.Value.cost);
					bool show = this._dataCenter.PlayerModel.IsResourcesEnough(resources);
					this._cellPlacement.ShowCellPrice(x, y, resources, show);
				}
			}
		}

		public void Dispose()
		{
			this._dataCenter.PlayerModel.ResourceChanged -= this.OnResourceChanged;
		}

		public Vector3 GetCellPosition(string cellId)
		{
			Vector coords = this._dataCenter.Defs.globalMap.cells[cellId].coords;
			return this._cellPlacement.GetCoords(coords.x, coords.y);
		}

		/// <summary>
		/// Falls back to the world origin, with a logged error, when no view exists.
		/// </summary>
		public Vector3 GetItemPosition(string cellId)
		{
			if (this._views.ContainsKey(cellId))
			{
				return this._views[cellId].transform.position;
			}
			Debug.LogError(string.Format("GetItemPosition error. No item view with id = {0}", cellId));
			return Vector3.zero;
		}

		/// <summary>
		/// Returns the first HomeView in dictionary enumeration order, or null when none exists.
		/// </summary>
		public string GetHomeViewCellId()
		{
			foreach (KeyValuePair<string, GlobalMapItemView> pair in this._views)
			{
				if (pair.Value is HomeView)
				{
					return pair.Key;
				}
			}
			return null;
		}

		public void ShowMapItemArrow(string id)
		{
			if (!this._views.ContainsKey(id))
			{
				Debug.LogError(string.Format("ShowMapItemArrow error. No item view with id = {0}", id));
				return;
			}
			GlobalMapItemView globalMapItemView = this._views[id];
			globalMapItemView.ShowArrow(0f);
		}

		public void HideMapItemArrow(string id)
		{
			if (!this._views.ContainsKey(id))
			{
				Debug.LogError(string.Format("HideMapItemArrow error. No item view with id = {0}", id));
				return;
			}
			GlobalMapItemView globalMapItemView = this._views[id];
			globalMapItemView.HideArrow();
		}

		/// <summary>
		/// Paints every cell whose buy restriction names this id as Selected, even when the view is
		/// missing; UnhilightMapItem restores those cells through HandleCell.
		/// </summary>
		public void HilightMapItem(string id)
		{
			if (this._views.ContainsKey(id))
			{
				GlobalMapItemView globalMapItemView = this._views[id];
				globalMapItemView.Hilight();
			}
			else
			{
				Debug.LogError(string.Format("HilightMapItem error. No item view with id = {0}", id));
			}

			List<GlobalMapCellDef> list = this.CanOpenMapItemsAfterUnlock(id);
			foreach (GlobalMapCellDef cellDef in list)
			{
				this._fogOfWar.SetCellState(cellDef.coords.x, cellDef.coords.y, CellState.Selected);
			}
			this._fogOfWar.Apply();
		}

		public void UnhilightMapItem(string id)
		{
			if (this._views.ContainsKey(id))
			{
				GlobalMapItemView globalMapItemView = this._views[id];
				globalMapItemView.Unhilight();
			}
			else
			{
				Debug.LogError(string.Format("UnhilightMapItem error. No item view with id = {0}", id));
			}

			List<GlobalMapCellDef> list = this.CanOpenMapItemsAfterUnlock(id);
			foreach (GlobalMapCellDef cellDef in list)
			{
				this.HandleCell(cellDef.coords.x, cellDef.coords.y);
			}
			this._fogOfWar.Apply();
		}

		/// <summary>
		/// Collects cells whose buy restriction points at the given id, in dictionary enumeration
		/// order.
		/// </summary>
		public List<GlobalMapCellDef> CanOpenMapItemsAfterUnlock(string mapItemId)
		{
			List<GlobalMapCellDef> list = new List<GlobalMapCellDef>();
			foreach (KeyValuePair<string, GlobalMapCellDef> pair in this._dataCenter.Defs.globalMap.cells)
			{
				if (!(pair.Value.buyRestriction == null) && pair.Value.buyRestriction.openCell.id == mapItemId)
				{
					list.Add(pair.Value);
				}
			}
			return list;
		}

		public void SetBubblesInteractable(bool value)
		{
			foreach (GlobalMapItemView view in this._views.Values)
			{
				view.SetBubbleInteractable(value);
			}
			if (this._cellPlacement != null)
			{
				this._cellPlacement.SetInteractable(value);
			}
		}

		/// <summary>
		/// Only queues the request; nothing is spawned until PlayEffects.
		/// </summary>
		public void AddEffect(EffectType type, Vector3 position, string sound, GlobalMapItemView view = null)
		{
			Effect effect = new Effect();
			effect.type = type;
			effect.position = position;
			effect.sound = sound;
			effect.view = view;
			this._effects.Add(effect);
		}

		/// <summary>
		/// An EffectType.None entry leaves the path null. Each effect is copied into its own local
		/// so each asynchronous callback keeps its own effect; the queue is cleared right after all
		/// loads are requested. On load, the bubble fades out, the effect spawns under the map with
		/// its sound, and the bubble fades back in when the effect mesh finishes.
		/// </summary>
		public void PlayEffects()
		{
			foreach (Effect effect in this._effects)
			{
				string path = null;
				switch (effect.type)
				{
					case EffectType.Explosion:
						path = "GlobalMap/DeadGlobalMapItemEffect_01";
						break;
					case EffectType.Fireworks:
						path = "GlobalMap/FireWorks";
						break;
				}
				IResource<GameObject> resource = ResourceStorage.Instance.Get<GameObject>(path);
				Effect effectSave = effect;
				resource.GetAsset(delegate (GameObject prefab)
				{
					if (effectSave.view != null)
					{
						effectSave.view.SetBubbleVisibleWithFade(false);
					}
					GameObject effectObject = Object.Instantiate(prefab, effectSave.position, Quaternion.identity) as GameObject;
					GameObjectManager.Instance.MoveToParent(GoType.GlobalMap, effectObject.transform);
					if (effectSave.sound != null)
					{
						AudioSystem.Instance.PlaySound(effectSave.sound, 1, false, false, 0, false, null);
					}
					if (effectSave.view != null)
					{
						GlobalMapEffectMesh effectMesh = effectObject.GetComponent<GlobalMapEffectMesh>();
						effectMesh.OnFinish += delegate
						{
							effectSave.view.SetBubbleVisibleWithFade(true);
						};
					}
				});
			}
			this._effects.Clear();
		}
	}
}
