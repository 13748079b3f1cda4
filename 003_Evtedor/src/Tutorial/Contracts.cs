/*
 * Tutorial contracts: message types, skip action kinds, start action kinds and arrow directions.
 * None of the enums gives explicit values, so members count from 0 in declaration order, and
 * inserting one renumbers every member after it.
 */
using Evtedor.Battle.Initialization;
using Evtedor.Common;
using evtedor.battle;
using UnityEngine.UI;
using Evtedor.Battle;
using Evtedor.SharedLogic;
using Elravan.Server;
using Evtedor.GlobalMap;
using Evtedor.Gui.Controllers;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Tutorial
{
	public enum TutorMessageType
	{
		Lockdown,
		NpcGeneral,
		NpcVillian,
		ShortMsg
	}

	public enum TutorSkipActionType
	{
		AnyTap,
		GroundTap,
		ButtonTap,
		Timer,
		ObjectTap,
		GlobalObjectTap,
		SwitchComplete,
		CurrentLocation,
		BattleEnd,
		BattleActionDone,
		CloseChest,
		ObjectDestroyed,
		PlayerEnemyBaseTap,
		GlobalMapCellTap,
		AllSquadsSelectedByGroup,
		AllWindowsClosed,
		LocationMode, 
		ObjectAvailable,
	}

	public enum TutorStartActionType
	{
		/// <summary>
		/// SendBatch is 0, the default value of an unset TutorStartActionType field.
		/// </summary>
		SendBatch,
		ShowMarketItem,
		ShowMarketTab,
		OpenTrainingGui,
		SureGui,
		CloseGui,
		CloseGuiExcept,
		CloseChect,
		UnlockObject,
		UnlockGlobalMapCellTap,
		MoveCameraToObject,
		MoveCameraToGlobalObject,
		MoveCameraToGlobalCell,
		MoveCameraToCoords,
		HiglightObjectOn,
		HiglightObjectOff,
		SelectObject,
		HiglightGlobalObjectOn,
		HiglightGlobalObjectOff,
		LockCamera,
		AttackNpc,
		StopBattleTimer,
		ClearBattle,
		LockBattleActions,
		HighlightBattleMapItemOff,
		HighlightBattleMapItemOn,
		DoBattleAction,
		ShowBattleArrow,
		HideBattleArrow,
		SkipStage,
		LockScrollShop,
		LockScrollHeroes,
		LockScrollBoost,
		ShowHeroItem,
		OpenChest,
		SetHeroToBoost,
		HighlightAdvice,
		OpenNameDialog,
		LockAllButtons,
		LockSwipe,
		ClearBattleSelection,
		GotoMine,
		SetScreenBattleHelpTextVisible,
		SetForceHideSpeedUpButton,
		SetScreenBattleRetreatButtonVisible,
		SetScreenBattleTimerBlockVisible,
		SetEnableActions,
		DisableSkipChestAnimation,
		DisableBadges,
		ActivateBuff,
		TimeScale,
		HighlightPlayerEnemyBase,
		BeforeButtonTap,
		SetBubblesInteractable,
		SetSquadsSwipeTipActive,
		BattleEndDialogHideAdditionalInfos,
		FacebookButtonDisable
	}

	/// <summary>
	/// Directions go clockwise from Top (0) through TopLeft (7); None comes last with value 8, not
	/// 0, so an unset field defaults to Top.
	/// </summary>
	public enum ArrowTarget
	{
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		BottomLeft,
		Left,
		TopLeft,
		None
	}
}
