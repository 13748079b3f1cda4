/*
 * Keeps the client-side set of open global map cells in step with the shared logic's game data,
 * and answers queries about them. On each data initialization it disposes the old items and builds
 * one GlobalMapItem per open cell through the factory. It also subscribes to cell changes and to
 * the last enemy spawn time, then raises GlobalMapInitialized. SetItem and RemoveItem maintain the
 * dictionary and forward owner and key-state changes through this class's events. A tick scheduled
 * from the last spawn time sends a SpawnEnemy command, and GetTributeDelay estimates how long
 * tribute needs to reach its minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Server;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.vector;

namespace Evtedor.GlobalMap
{
	public class GlobalMapModel
	{
		private readonly ISharedLogic _logic;
		private readonly DataCenter _dataCenter;

		private readonly GlobalMapItemFactory _factory;

		/// <summary>
		/// Keyed by cell id; IsCellOpen and both GetOpenCell overloads read only this dictionary.
		/// </summary>
		private readonly Dictionary<string, GlobalMapItem> _openCells = new Dictionary<string, GlobalMapItem>();
		/// <summary>
		/// The pending enemy spawn tick. It is replaced on each spawn time change, so at most one
		/// is active.
		/// </summary>
		private ITickEvent _tickEvent;

		public event Action<GlobalMapItem> MapItemCreated;
		public event Action<string> MapItemDestroyed;
		public event Action GlobalMapInitialized;
		public event Action<string, string> MapItemOwnerChanged;
		public event Action<string, string> MapItemStateChanged;

		public bool Initialized
		{
			get;
			private set;
		}

		public Vector        Size                 { get { return _logic.Defs.globalMap.size;  } }

		public GlobalMapModel(ISharedLogic logic, DataCenter dataCenter)
		{
			_logic      = logic;
			_dataCenter = dataCenter;

			_factory         = new GlobalMapItemFactory(_logic, _dataCenter, _logic.GlobalTicks);

			// Only subscribes; items appear once the logic raises DataInited.
			Init();
		}

		public void Init()
		{
			_logic.DataInited += OnInit;
		}

		private void OnInit(GameData gameData)
		{
			// Items from the previous data set are disposed before rebuilding.
			ClearItems();

			if (gameData.self.globalMap != null)
			{
				gameData.self.globalMap.lastSpawnTimeChanged += GlobalMapOnLastSpawnTimeChanged;
				// Called once directly so the spawn tick is scheduled from the current value, not
				// only after a later change.
				GlobalMapOnLastSpawnTimeChanged(gameData.self.globalMap.lastSpawnTime);

				gameData.self.globalMap.openCells.ItemChanged += SetItem;
				// Existing open cells go through the same SetItem path as later changes, so
				// MapItemCreated fires for each of them.
				foreach (var pair in gameData.self.globalMap.openCells)
					SetItem(pair.Key, pair.Value);
			}

			Initialized = true;

			if(GlobalMapInitialized != null)
				GlobalMapInitialized();
		}

		private void GlobalMapOnLastSpawnTimeChanged(double d)
		{
			if (_tickEvent != null)
			{
				_tickEvent.Complete -= OnComplete;
				_tickEvent = null;
			}
			// Times are in milliseconds. With a last spawn at 1,000,000 and secondsToSpawn 60, the
			// tick is set for 1,060,000.
			_tickEvent = _logic.GlobalTicks.AddAt(d + _logic.Defs.spawnSettings.secondsToSpawn * 1000d);
			_tickEvent.Complete += OnComplete;
		}

		private void OnComplete()
		{
			if (_tickEvent != null)
			{
				_tickEvent.Complete -= OnComplete;
				_tickEvent = null;
			}
			// The tick is detached before the command is sent; a new tick is scheduled only when
			// the spawn time changes again.
			_logic.Commands.SpawnEnemy();
		}

		private void ClearItems()
		{
			// Cleared items bypass RemoveItem, so MapItemDestroyed is not raised for them.
			foreach (var item in _openCells.Values)
			{
				item.Dispose();
			}
			_openCells.Clear();
		}

		public void Uninit()
		{
			ClearItems();
			
			
			if (_logic != null)
			{
				_logic.DataInited -= OnInit;
				if (_logic.Data != null && _logic.Data.self.globalMap != null)
				{
					_logic.Data.self.globalMap.openCells.ItemChanged -= SetItem;
					_logic.Data.self.globalMap.lastSpawnTimeChanged -= GlobalMapOnLastSpawnTimeChanged;
				}
			}
			// Only the creation and destruction events are cleared; owner, state and
			// initialization listeners stay attached.
			MapItemCreated = null;
			MapItemDestroyed = null;

			if (_tickEvent != null)
			{
				_tickEvent.Complete -= OnComplete;
				_tickEvent = null;
			}

			Initialized = false;
		}

		public GlobalMapItem GetOpenCell(string cellId)
		{
			return !_openCells.ContainsKey(cellId) ? null : _openCells[cellId];
		}

		public GlobalMapItem GetOpenCell(int x, int y)
		{
			// Linear scan of open cells by def coordinates; returns null when no open cell has
			// them.
			var item = _openCells.Values.FirstOrDefault(c => c.Def.coords.x == x && c.Def.coords.y == y);
			return item != null ? GetOpenCell(item.CellId) : null;
		}

		public List<GlobalMapItem> GetOpenCells()
		{
			// Returns a copy, so callers can iterate while cells are added or removed.
			return _openCells.Values.ToList();
		}

		public void SetItem(string id, GlobalMapCell cell)
		{
			// A replaced id raises MapItemDestroyed before MapItemCreated; RemoveItem does not
			// dispose the old item.
			if (_openCells.ContainsKey(id))
				RemoveItem(id);

			var item = _factory.Create(cell);
			_openCells[id] = item;
			item.PlayerIdChanged += OnCellOwnerChanged;
			if (item is KeyMapItem)
				(item as KeyMapItem).StateChanged += OnKeyStateChanged;

			if (MapItemCreated != null)
				MapItemCreated(item);
		}

		public void RemoveItem(string id)
		{
			// The indexer throws KeyNotFoundException for an id that is not open.
			var item = _openCells[id];
			item.PlayerIdChanged -= OnCellOwnerChanged;
			if (item is KeyMapItem)
				(item as KeyMapItem).StateChanged -= OnKeyStateChanged;

			_openCells.Remove(id);

			if (MapItemDestroyed != null)
				MapItemDestroyed(id);
		}

		private void OnCellOwnerChanged(string cellId, string playerId)
		{
			if (MapItemOwnerChanged != null)
				MapItemOwnerChanged(cellId, playerId);
		}

		private void OnKeyStateChanged(string cellId, string state)
		{
			if (MapItemStateChanged != null)
				MapItemStateChanged(cellId, state);
		}

		public string GetCellId(int x, int y)
		{
			// Cell ids are found by a coordinate key, such as "3x7" for x 3, y 7.
			string coords = x + "x" + y;
			return !_logic.Defs.globalMapCellIndex.ContainsKey(coords) ? null : _logic.Defs.globalMapCellIndex[coords];
		}

		public bool IsCellOpen(string cellId)
		{
			return _openCells.ContainsKey(cellId);
		}

		public bool IsCellLocked(string cellId)
		{
			return _logic.Queries.IsCellLocked(cellId);
		}

		public bool IsCellBuyable(string cellId)
		{
			return _logic.Queries.IsCellBuyable(cellId);
		}

		public bool IsCellOpen(int x, int y)
		{
			var cellId = GetCellId(x, y);
			return cellId != null && IsCellOpen(cellId);
		}

		public SendBatchTask OpenCell(string cellId, bool spendReal)
		{
			return _logic.Commands.OpenGlobalMapCell(cellId, spendReal);
		}

		public void CollectTribute(string resType)
		{
			_logic.Commands.CollectTribute(resType);
		}

		public bool IsStorageFilledForTribute(string resType, int value)
		{
			return _logic.Queries.IsStorageFilledFor(resType, value);
		}

		public int GetOwnedZonesCount()
		{
			return _logic.Queries.GetOwnedZonesCount();
		}

		public int GetGoldTributeRate(int zonesCount)
		{
			return _logic.Queries.GetGoldTributeRate(zonesCount);
		}

		public int GetResTributeRate(string res)
		{
			return _logic.Queries.GetResTributeRate(res);
		}

		/// <summary>
		/// Returns the milliseconds until gold and every mine resource reach minTributeAmount,
		/// taking the longest wait; a result of 0 means tribute is already enough.
		/// </summary>
		public long GetTributeDelay()
		{
			long time = _logic.TimeProvider.GetTime();
			long delay = 0;
			int minTributeAmount = _logic.Defs.commonVariables.minTributeAmount;
			string thisPlayerId = _logic.Data.self.userId;
			var summaryZoneRates = new Dictionary<string, int>();
			var summaryTributeValues = new Dictionary<string, long>();
			var zoneCellsTimes = new List<long>();

			// Only the player's own cells count. Zones and cities contribute their last tribute
			// times, and mines add their hourly rate and accrued value per resource.
			foreach (var item in _openCells.Values)
			{
				if (item.PlayerId != thisPlayerId)
					continue;

				if (item.Def is GlobalMapCellZoneDef
					|| item.Def is GlobalMapCellCityDef)
				{
					zoneCellsTimes.Add(item.LastTributeTime);
				}

				GlobalMapCellMineDef mineDef = item.Def as GlobalMapCellMineDef;
				if (mineDef != null)
				{
					// Only the first entry of a mine's rate table is used as its resource.
					var resPair = mineDef.rate.First(pair => true);
					var resType = resPair.Key;
					if (!summaryZoneRates.ContainsKey(resType))
						summaryZoneRates.Add(resType, 0);
					if (!summaryTributeValues.ContainsKey(resType))
						summaryTributeValues.Add(resType, 0);

					var rate = mineDef.rate[resType];
					summaryZoneRates[resType] += rate;
					// Accrued value is the hourly rate times the hours elapsed: rate 10 with 90
					// minutes since the last tribute gives 15.
					summaryTributeValues[resType] += rate * (time - item.LastTributeTime) / Constant.HourMilliseconds;
				}
			}

			// Sorted ascending so that each gap between times covers a span in which one more zone
			// was paying.
			zoneCellsTimes.Sort((t1, t2) => t1.CompareTo(t2));

			// учитываем золото
			zoneCellsTimes.Add(time);
			int paidGoldAmount = 0;
			// Gap i is charged at the gold rate for i zones. For times 0 h, 1 h and now at 3 h,
			// the total is rate(1)*1 + rate(2)*2.
			for (int i = 1; i < zoneCellsTimes.Count; i++)
			{
				long timeLength = zoneCellsTimes[i] - zoneCellsTimes[i - 1];
				int rate = GetGoldTributeRate(i);
				int amount = (int)(rate * timeLength / Constant.HourMilliseconds);
				paidGoldAmount += amount;
			}
			// Remaining gold divided by the current rate for all zones, scaled to milliseconds; a
			// negative remainder gives a negative value that Math.Max discards.
			delay = Math.Max(delay, (long)(3600000f * (minTributeAmount - paidGoldAmount) / GetGoldTributeRate(zoneCellsTimes.Count - 1)));

			// учитываем остальные ресурсы
			foreach (var pair in summaryTributeValues)
				delay = Math.Max(delay, Constant.HourMilliseconds * (minTributeAmount - summaryTributeValues[pair.Key]) / summaryZoneRates[pair.Key]);

			return delay;
		}

		public IEnumerable<string> GetTributeResources()
		{
			// Lists each tribute resource once: gold for owned zones, and the first capacity
			// resource of each owned mine.
			var list = new List<string>();
			string thisPlayerId = _logic.Data.self.userId;
			foreach (var item in _openCells)
			{
				if (item.Value.PlayerId != thisPlayerId)
					continue;

				if (item.Value.Def is GlobalMapCellZoneDef)
				{
					if (!list.Contains("gold"))
						list.Add("gold");
				}
				else if (item.Value.Def is GlobalMapCellMineDef)
				{
					var def = item.Value.Def as GlobalMapCellMineDef;
					var resPair = def.capacity.First(pair => true);
					var resType = resPair.Key;
					if (!list.Contains(resType))
						list.Add(resType);
				}
			}
			return list;
		}

		public string GetFirstPlayerEnemyBaseCellId()
		{
			return _logic.Queries.GetFirstPlayerEnemyBaseCellId();
		}

		public string GetLastCapturedCell(string cellType)
		{
			return _logic.Queries.GetLastCapturedCell(cellType);
		}

		public float GetMineProducePerksValue(string resourceType)
		{
			// Reads the MineProduce perk value for the resource and narrows it to float.
			return (float)_logic.Queries.GetPerksValue("MineProduce", resourceType);
		}
	}
}
