/*
 * Shared game logic contract. It extends the generic base with this game's command, query, def and
 * game data types and with IServices. It adds events for command execution, clan changes, the clan
 * command lifecycle, offers and chests. It holds clan data and two tick schedulers, applies change
 * objects, and converts to the battle Defs and InitState types that IBattleDataProvider exposes.
 */
using System;
using System.Collections.Generic;
using evtedor.battle;
using evtedor.battle.skills;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.SharedLogic;
using Elravan.Server;
using Evtedor.Mellano;
using UnityEngine;
using JsonFx;
using lanvetor.evtedor.clanData;
using Elravan.Common;

namespace Evtedor.SharedLogic
{
	public interface ISharedLogic : ISharedLogicBase<GameCommandAPI, lanvetor.QueryAPI, lanvetor.evtedor.defData.DefData, lanvetor.evtedor.gameData.GameData>, IServices
	{
		// Notifications.
		event Action CommandExecuted;

		// Clan events.
		event Action<ClanData> ClanChanged;
		event Action<ServerCommandTask> ClanCommandExecute;
		event Action<ServerCommandTask> ClanCommandComplete;
		event Action<ServerCommandTask> ClanCommandError;
		event Action<string> ClanJoined;
		event Action<int> ClanDonateLevelReached;
		event Action<ClanData, bool, string[]> ClanRemoved;
		event Action<string> ClanCreateError;
		event Action ClanRequestRejected;

		// Offer events.
		event Action<string, List<AddConsumablesResult>> OfferConsumablesAdded;
		event Action<string, lanvetor.evtedor.gameData.OpenChestResult> OfferHeroAdded;
		event Action<string, int, evtedor.ChestAddReason> ChestAdded;
		event Action<string, int, int, int> OpponentChanged;

		/// <summary>
		/// new hides the inherited ServerCommands member with one typed to ServerCommandTask, the
		/// type that the clan command events carry.
		/// </summary>
		new ServerCommandAPI<ServerCommandTask> ServerCommands { get; }
		ITickScheduler GlobalTicks { get; }
		ITickScheduler MapTicks { get; }
		ClanData Clan { get; }

		void ApplyChanges (object changes);
		void ApplyClanChanges (object clanChanges);
		void SetClanData(object clanData);
		evtedor.battle.Defs ConvertDefs();
		evtedor.battle.InitState ConvertState();
		evtedor.battle.skills.SkillDef GetBattleHeroSkillDef(string skillId);
		void SwitchToSelf(string stateJson);
		void SwitchToOther(string stateJson);
	}
}
