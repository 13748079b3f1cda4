using System.Collections.Generic;
using Elravan.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine.Events;

namespace Evtedor.Views
{
	/// <summary>
	/// Laboratory view; its menu's Research button opens the research dialog while the laboratory
	/// is idle or researching.
	/// </summary>
	public class AcademyView : MapItemView<AcademyModel>
	{
		protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
		{
			base.AddMenuButtons(buttons);

			if (_model.State.stateId == "idle" || _model.State.stateId == "researching")
				buttons.Add(CanvasButtonType.Research, OnResearch);
		}

		private void OnResearch()
		{
			_guiManager.Show<ResearchDialog>(DisplayMode.Hide).Init();
		}
	}
}
