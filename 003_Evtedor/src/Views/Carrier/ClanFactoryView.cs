/*
 * Extends the map item view for the clan factory. While the factory is idle and not destroyed, its
 * progress bar shows the clan-wide factory tick with an "isotope" icon. The view listens to the
 * model's state changes from Init until OnDestroy. The menu adds a speed-up plus icon and rebuilds
 * its buttons on a state switch when the factory is not selected.
 */
using Elravan.Locale;
using Evtedor.Utils;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;

namespace Evtedor.Views.Carrier
{
	public class ClanFactoryView : MapItemView<Models.Carrier.ClanFactoryModel>
	{
		public override void Init(IMapItemModel model, Elravan.Common.ITickScheduler tickScheduler, DataCenter dataCenter, Gui.GuiManager guiManager, bool swappable = true, Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy = null)
		{
			base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);
			model.StateChanged += OnModelStateChanged;
		}

		public override void OnDestroy()
		{
			_model.StateChanged -= OnModelStateChanged;
			base.OnDestroy();
		}

		private void OnModelStateChanged(int itemId)
		{
			if (_model.State.stateId == "idle")
			{
				if (IsThisSelected && ViewData != null)
				{
					// Inside this branch the item is selected, so the argument is false and the
					// looped selection sound is unmuted.
					ViewData.BattleAudio.SetMuteLoopedSelectedSound(!IsThisSelected);
				}
			}
		}
		
		protected override void UpdateTimeProgressBar()
		{
			base.UpdateTimeProgressBar();
			if (_model.State.stateId != "idle" || _model.IsDestroyed)
			{
				return;
			}

			// The total timeout is truncated to whole units before it is passed with the elapsed
			// time.
			int total = (int)_dataCenter.Defs.clan.factoryTickTimeout;
			int elapsed = _dataCenter.ClanManager.GetFactoryTickElapsedTime();
			_menuManager.AddTimeProgressBar(total, elapsed, GetTimeProgressBarIcon());
		}

		protected override string GetTimeProgressBarIcon()
		{
			if (_model.State.stateId == "idle")
			{
				return "isotope";
			}

			return base.GetTimeProgressBarIcon();
		}
		
		protected override void ShowMenu(bool show)
		{
			base.ShowMenu(show);
			if (show)
			{
				_menuManager.ShowPlusButtonIcon(CanvasButtonType.SpeedUp);
			}
		}

		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);
			// Buttons are rebuilt only when not selected.
			if (!IsThisSelected)
				InitMenuButtons();
		}
	}
}
