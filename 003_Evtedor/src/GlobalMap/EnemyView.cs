/*
 * Base view for enemy cells: it registers preview and battle buttons, and both send the cell id
 * together with the enemy id that each subclass supplies.
 */
using System.Collections.Generic;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.GlobalMap;
using UnityEngine;
using Evtedor.Views.Behaviours;


namespace Evtedor.GlobalMap
{
	
	public abstract class EnemyView : GlobalMapItemView 
	{
		/// <summary>
		/// This is read on every click, so a subclass may throw there when no enemy is set.
		/// </summary>
		protected abstract string EnemyId { get; }
 
		protected override void AddMenuButtons( Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons )
		{ 
			buttons.Add(CanvasButtonType.PreviewBase, Preview);
			buttons.Add( CanvasButtonType.StartBattle, StartBattle);
		}

		private void StartBattle()
		{
			GameStateManager.StartCellBattle(_model.CellId, EnemyId);
		}

		private void Preview()
		{
			GameStateManager.MapCellPreview(_model.CellId, EnemyId);
		}
	
	}
}
