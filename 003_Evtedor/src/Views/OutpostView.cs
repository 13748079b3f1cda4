/*
 * Shows an outpost on the map with a pop-up menu holding only an Info button wired to
 * OnInfoViewed.
 */
using System.Collections.Generic;
using Evtedor.Common;
using UnityEngine.Events;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using Evtedor.Models;


namespace Evtedor.Views
{
	public class OutpostView : MapItemView<OutpostModel>
	{
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			buttons.Add(CanvasButtonType.Info, OnInfoViewed);
		}
	}
}
