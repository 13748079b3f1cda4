/*
 * Shows the mercenary center and a boost tooltip above it. The model's UpdateBoostStatus event
 * only raises a flag, and Update applies it in the next frame, so several events in one frame
 * cause one refresh. The tooltip appears only outside the tutorial, in the idle state, when the
 * center is not selected, when the player has boost consumables, and when at least one hero can
 * boost. The BoostHero button opens the boost dialog with a null hero id.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.Views
{
	public class MercenaryCenterView : MapItemView<MercenaryCenterModel>
	{
		/// <summary>
		/// Set by the model event and cleared by Update after the tooltip refresh.
		/// </summary>
		private bool _updateBoostStatus=false;

		public override void Init(IMapItemModel model, ITickScheduler tickScheduler, DataCenter dataCenter, GuiManager guiManager, bool swappable, Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy)
		{
			base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

			_model.UpdateBoostStatus += OnUpdateBoostStatus;
		}

		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);

			// Boosting is offered while idle or upgrading.
			if (_model.State.stateId == "idle" || _model.State.stateId == "upgrade")
				buttons.Add(CanvasButtonType.BoostHero, OnBoostHero);
		}

		protected override void OnMapObjectInited()
		{
			base.OnMapObjectInited();

			UpdateBoostTooltip();
		}

		public override void OnDestroy()
		{
			// Unsubscribes the handler added in Init.
			_model.UpdateBoostStatus -= OnUpdateBoostStatus;

			base.OnDestroy();
		}

		private void OnUpdateBoostStatus()
		{
			_updateBoostStatus = true;
		}

		public override void Update()
		{
			if (_updateBoostStatus)
			{
				UpdateBoostTooltip();
				_updateBoostStatus = false;
			}
		}

		private void OnBoostHero()
		{
			_guiManager.Show<BoostHeroDialog>().Init(null);
		}

		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

			UpdateBoostTooltip();
		}

		private void UpdateBoostTooltip()
		{
			if (_menuManager == null)
				return;

			bool isTutorial = _dataCenter.Data.self.tutorialStage != null;
			// Any of these conditions hides the tooltip before the heroes are checked.
			if (isTutorial || _model.State.stateId != "idle" || IsThisSelected)
			{
				_menuManager.HideTooltip();
				return;
			}

			bool canBoost = false;
			// Without consumables no hero is checked, so the tooltip stays hidden.
			if( _dataCenter.Data.self.heroBoostConsumables != null && _dataCenter.Data.self.heroBoostConsumables.Count>0 )
			{
				foreach (KeyValuePair<string, HeroModel> kvp in _dataCenter.HeroesModel.Heroes)
				{
					if (kvp.Value.CanBoost())
					{
						canBoost = true;
						break;
					}
				}
			}

			if (canBoost)
			{
				_menuManager.ShowTooltip(Locale.TryGet("boost_tooltip"));
			}
			else
			{
				_menuManager.HideTooltip();
			}
		}
	}
}
