/*
 * Wraps a GlobalMapCell data model as a view-side item. The constructor copies the cell's fields
 * into properties that only the item sets, resolves the cell and flag definitions from shared
 * logic, and subscribes to the cell's change events. Each cell change updates the matching
 * property. For reward, owner, takeover time, level, name and flag, it also raises a simpler event
 * for views. Subclasses can replace level handling through InitLevel and the display name through
 * Name.
 */
using System;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Locale;
using Elravan.Common;
using Elravan.Server;

namespace Evtedor.GlobalMap {
	public class GlobalMapItem {
		protected readonly ISharedLogic _logic;
		protected readonly DataCenter _dataCenter;
		protected readonly ITickScheduler _tickScheduler;
		protected readonly GlobalMapCell _cell;

		#region Props
		public event Action RewardChanged;
		public event Action<string, string> PlayerIdChanged;
		public event Action<long> TakeoverTimeChanged;
		public event Action<int?> LevelChanged;
		public event Action<string> NameChanged;
		public event Action<FlagDef> FlagChanged;

		public GlobalMapCellDef Def { get; private set; }

		public BattleRewardAtStake Reward { get; private set; }
		public string PlayerMapId { get; private set; }
		public string PlayerClanId { get; private set; }
		public string PlayerId { get; private set; }
		public long LastTributeTime { get; private set; }
		public double? Time { get; private set; }
		public string NpcMapId { get; private set; }
		public string CellId { get; private set; }

		public string FlagId { get; private set; }
		public FlagDef Flag { get; private set; }
		public int? Level { get; protected set; }
		#endregion

		#region Computed
		/// <summary>
		/// Compares the owning player id with the current user's id, so an unowned cell (null
		/// PlayerId) counts as own only if the user id is null too.
		/// </summary>
		public bool IsOwn {
			get {
				return PlayerId == _logic.Data.self.userId;
			}
		}

		public bool IsEverTakeover {
			get {
				return _cell.takeoverTime != null;
			}
		}

		/// <summary>
		/// A null takenCount reads as 0.
		/// </summary>
		public int TakeCount {
			get {
				return _cell.takenCount ?? 0;
			}
		}
		#endregion

		public GlobalMapItem(GlobalMapCell cell, ISharedLogic logic, DataCenter dataCenter, ITickScheduler tickScheduler) {
			_cell = cell;
			_logic = logic;
			_dataCenter = dataCenter;
			_tickScheduler = tickScheduler;

			Time = cell.time;
			PlayerMapId = cell.playerMapId;
			PlayerClanId = cell.playerClanId;
			NpcMapId = cell.npcMapId;

			PlayerId = cell.playerId;
			CellId = cell.cellId;

			FlagId = cell.flagId;
			// Flag stays null when the cell has no flag id.
			if (FlagId != null)
				Flag = _logic.Defs.flags[FlagId];

			// This is a virtual call from the constructor, so an override runs before the subclass
			// constructor body has set any of its own fields.
			InitLevel();

			Def = _logic.Defs.globalMap.cells[CellId];

			// Falls back to the takeover time when no tribute time exists, and stays 0 when
			// neither is set. The cast truncates, so 1500.7 becomes 1500.
			if (cell.lastTributeTime != null) {
				LastTributeTime = (long)cell.lastTributeTime.Value;
			} else if (cell.takeoverTime != null) {
				LastTributeTime = (long)cell.takeoverTime.Value;
			}

			_cell.nameChanged += OnCellNameChanged;
			_cell.timeChanged += OnCellTimeChanged;
			_cell.battleRewardChanged += OnRewardChanged;
			_cell.playerIdChanged += PlayerIdOnChanged;
			_cell.npcMapIdChanged += CellOnNpcMapIdChanged;
			_cell.playerMapIdChanged += CellOnPlayerMapIdChanged;
			_cell.playerClanIdChanged += CellOnPlayerClanIdChanged;
			_cell.lastTributeTimeChanged += OnLastTributeTimeChanged;
			_cell.takeoverTimeChanged += OnTakeoverTimeChanged;

			// The initial reward goes through the same handler as later changes, so Reward and
			// RewardChanged stay consistent.
			if (cell.battleReward != null)
				OnRewardChanged(cell.battleReward);

			_cell.flagIdChanged += CellOnFlagIdChanged;
		}

		/// <summary>
		/// Reads the id from the cell rather than the argument, then resolves Flag again, setting
		/// it to null when the id is cleared.
		/// </summary>
		void CellOnFlagIdChanged(string s) {
			FlagId = _cell.flagId;
			if (FlagId != null)
				Flag = _logic.Defs.flags[FlagId];
			else
				Flag = null;

			if (FlagChanged != null)
				FlagChanged(Flag);
		}

		/// <summary>
		/// Ignores the passed value and raises the computed Name, which may come from defs or
		/// localisation instead of the raw cell name.
		/// </summary>
		void OnCellNameChanged(string a) {
			if (NameChanged != null) {
				NameChanged(Name);
			}
		}

		/// <summary>
		/// A missing level becomes 0. Overrides can take the level from elsewhere and use
		/// InvokeLevelChanged to notify listeners.
		/// </summary>
		protected virtual void InitLevel() {
			Level = _cell.level ?? 0;
			_cell.levelChanged += OnLevelChanged;
		}

		void CellOnPlayerMapIdChanged(string s) {
			PlayerMapId = s;
		}

		void CellOnPlayerClanIdChanged(string s) {
			PlayerClanId = s;
		}

		void CellOnNpcMapIdChanged(string s) {
			NpcMapId = s;
		}

		/// <summary>
		/// Passes the cell id along so one listener can serve many items.
		/// </summary>
		void PlayerIdOnChanged(string i) {
			PlayerId = i;
			if (PlayerIdChanged != null) {
				PlayerIdChanged(CellId, i);
			}
		}

		/// <summary>
		/// A null time leaves the previous Time in place.
		/// </summary>
		void OnCellTimeChanged(double? time) {
			if (time != null) {
				Time = time.Value;
			}
		}

		/// <summary>
		/// Checks the def type in a fixed order: player base, city, then carrier, which shows the
		/// own clan name or a generic clans label. After that, a cell with no player map uses its
		/// name as a locale key, and a player-held cell shows its raw name or a generic player
		/// label.
		/// </summary>
		public virtual string Name {
			get {
				if (Def is GlobalMapCellPlayerBaseDef) {
					return Locale.TryGet("player_base_name");
				}
				if (Def is GlobalMapCellCityDef) {
					return Locale.TryGet(((GlobalMapCellCityDef)Def).name);
				}
				if (Def is GlobalMapCellCarrierDef) {
					if (_logic.Clan != null)
						return _logic.Clan.name;
					return Locale.TryGet("clans_header");
				}
				if (_cell.playerMapId == null) {
					return Locale.TryGet(_cell.name);
				}
				//Do not fill from defs
				return !string.IsNullOrEmpty(_cell.name) ? _cell.name : Locale.TryGet("player");
			}
		}

		void OnRewardChanged(BattleRewardAtStake globalMapCellReward) {
			Reward = globalMapCellReward;
			if (RewardChanged != null) {
				RewardChanged();
			}
		}

		void OnLastTributeTimeChanged(double? time) {
			if (time != null) {
				LastTributeTime = (long)time.Value;
			}
		}

		/// <summary>
		/// A takeover also counts as the latest tribute time. Listeners get the time truncated to
		/// whole units, for example 1500.9 arrives as 1500, or 0 when the time is cleared.
		/// </summary>
		void OnTakeoverTimeChanged(double? time) {
			OnLastTributeTimeChanged(time);
			if (TakeoverTimeChanged != null) {
				TakeoverTimeChanged(time == null ? 0 : (long)time.Value);
			}
		}

		/// <summary>
		/// A null level keeps the old Level, but listeners are still notified with it.
		/// </summary>
		void OnLevelChanged(int? level) {
			if (level != null) {
				Level = level;
			}
			InvokeLevelChanged();
		}

		protected void InvokeLevelChanged() {
			if (LevelChanged != null) {
				LevelChanged(Level);
			}
		}

		public SendBatchTask ChangeEnemy() {
			return _logic.Commands.ChangeEnemy(CellId);
		}

		/// <summary>
		/// Removes the cell handlers listed here and clears the reward, name and flag listeners, so
		/// a disposed item stops updating those properties.
		/// </summary>
		public virtual void Dispose() {
			_cell.timeChanged -= OnCellTimeChanged;
			_cell.battleRewardChanged -= OnRewardChanged;
			_cell.playerIdChanged -= PlayerIdOnChanged;
			_cell.lastTributeTimeChanged -= OnLastTributeTimeChanged;
			_cell.takeoverTimeChanged -= OnTakeoverTimeChanged;
			_cell.npcMapIdChanged -= CellOnNpcMapIdChanged;
			_cell.playerMapIdChanged -= CellOnPlayerMapIdChanged;
			_cell.playerClanIdChanged -= CellOnPlayerClanIdChanged;
			_cell.flagIdChanged -= CellOnFlagIdChanged;

			RewardChanged = null;
			NameChanged = null;
			FlagChanged = null;
		}

		/// <summary>
		/// True only for zone cells held by another player; unowned zones and own zones give false.
		/// </summary>
		public bool AttackRemovesShield() {
			return (Def is GlobalMapCellZoneDef && PlayerId != null && !IsOwn);
		}
	}
}
