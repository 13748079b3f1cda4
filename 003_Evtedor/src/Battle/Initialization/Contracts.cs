/*
 * Battle setup contracts: a provider of defs and initial state, a replay provider that adds
 * recorded actions and duration, and a manager raising End or Error.
 */
using System.Collections.Generic;
using evtedor;
using lanvetor;
using Elravan.Common;
using System;

namespace Evtedor.Battle.Initialization
{
	public interface IBattleDataProvider
	{
		evtedor.battle.Defs Defs { get; }
		evtedor.battle.InitState InitState { get; }
	}

	public interface IBattleManager
	{
		event Action End;
		event Action Error;
		void Uninit();
	}

	public interface IReplayDataProvider : IBattleDataProvider
	{
		List<ActionEntry> ReplayActions { get; }
		int BattleDuration { get; }
	}
}
