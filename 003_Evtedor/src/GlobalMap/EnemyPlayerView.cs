/*
 * Map view for a cell held by another player. Besides the base preview and battle buttons, it
 * offers ChangeEnemy, which appears only after a tick scheduled at the model time plus a change
 * period. ChangeEnemy turns the option off again and schedules the next tick.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Gui;
using Evtedor.GlobalMap;
using lanvetor.evtedor.gameData;
using UnityEngine.Events;
using Evtedor.Views.Behaviours;


namespace Evtedor.GlobalMap
{
	
	public class EnemyPlayerView : EnemyView
	{
		protected override string EnemyId {
			get {
				// The enemy id is the player map id; without one, preview and battle throw instead
				// of starting.
				if (_model.PlayerMapId != null)
					return _model.PlayerMapId;
				else
					throw new Exception("no id to switch");
			}
		}
		
		private ITickEvent _enemyChangedTick;
		private bool _canChangeEnemy = false;
		
		public override void Init( GlobalMapItem model, DataCenter dataCenter, GuiManager guiManager, ITickScheduler tickScheduler)
		{
			base.Init(model, dataCenter, guiManager, tickScheduler);
			// Mine cells use their own change period.
			var period = _model.Def.type == "mine"
                ? _dataCenter.Defs.commonVariables.changeEnemyPeriodForMines
                : _dataCenter.Defs.commonVariables.changeEnemyPeriod;
			// This is a nullable sum: a null model time gives null, and then no tick is scheduled.
			// For example, time 1000 with period 600 schedules the tick at 1600.
			var time = _model.Time + period;
			if (time != null)
				CreateTick((double)time);
			_model.LevelChanged += OnLevelChanged;
		}

		protected override void AddMenuButtons( Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> buttons )
		{
			base.AddMenuButtons( buttons);
			if (_canChangeEnemy)
				buttons.Add( CanvasButtonType.ChangeEnemy, ChangeEnemy );  
		}

		private void ChangeEnemy()
		{ 
            var presenter = new BatchOverlayPresenter( _guiManager );
            var batchTask = _model.ChangeEnemy();
            presenter.ShowOverlay( batchTask );
			
			_canChangeEnemy = false;
			
			var period = _model.Def.type == "mine"
                ? _dataCenter.Defs.commonVariables.changeEnemyPeriodForMines
                : _dataCenter.Defs.commonVariables.changeEnemyPeriod;
			var time = _model.Time + period;
			if (time != null && !string.IsNullOrEmpty(_model.PlayerId)) // if no enemy then skip tick
				CreateTick((double)time);
		}
		
		private void CreateTick(double time)
		{
			// Any pending tick is disposed first, so this view keeps only one pending tick.
			if (_enemyChangedTick != null)
				_enemyChangedTick.Dispose();
			_enemyChangedTick = _tickScheduler.AddAt(time);
			_enemyChangedTick.Complete += OnTimeToChangeEnemy;
		}
		
		private void OnTimeToChangeEnemy()
		{
			DisposeTick();
			// The flag is set before the menu is rebuilt because AddMenuButtons reads it.
			_canChangeEnemy = true;
			InitMenuButtons();
		}
		
		private void DisposeTick()
		{
			if (_enemyChangedTick != null)
				_enemyChangedTick.Dispose();
			_enemyChangedTick = null;
		}
		
		private void OnLevelChanged( int? level )
		{
			UpdateBubble();
		}
		
		public override void OnDestroy()
		{
			DisposeTick();
			if (_model != null)
				_model.LevelChanged -= OnLevelChanged;
			base.OnDestroy();
		}
	}
}
