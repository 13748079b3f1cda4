/*
 * Shows a mine on the map: the menu holds only Info, and while selected a damage-zone circle spans
 * the model's MinRange to MaxRange.
 */
using System.Collections.Generic;
using Evtedor.Common;
using UnityEngine.Events;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using Evtedor.Models;
using Evtedor.Fx;
using UnityEngine;

namespace Evtedor.Views
{
	public class MineView : MapItemView<MineModel>
	{
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			buttons.Add(CanvasButtonType.Info, OnInfoViewed);
		}

		public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

			if (IsThisSelected)
			{
				CreateEffect(EffectType.DamageZone, this.OnRangeEffectCreated);
			}
			else
			{
				DestroyEffect(EffectType.DamageZone);
			}
		}

		private void OnRangeEffectCreated(GameObject effectObject)
		{
			CircleRange range = effectObject.GetComponent<CircleRange>();
			range.SetRange(_model.MinRange, _model.MaxRange);
		}
	}
}
