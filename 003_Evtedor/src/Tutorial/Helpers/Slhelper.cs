using System.Collections.Generic;
using Elravan.Evtedor.Resources;
using Elravan.Utils;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using Evtedor.Social;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Tutorial.Helpers
{
	public class SlHelper : BaseHelper
	{
		private ISharedLogic _logic;
		private GuiManager _guiManager;

		public SlHelper(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager) : base(dataCenter)
		{
			_logic = logic;
			_guiManager = guiManager;
		}

		[ActionHandler(TutorStartActionType.SkipStage)]
		protected void SkipStage(string value, Dictionary<string, string> additionalParams)
		{
			_logic.Commands.SkipTutorStage();
		}

		[ActionHandler(TutorStartActionType.OpenChest)]
		protected void OpenChest(string value, Dictionary<string, string> additionalParams)
		{
			OpenChestTask task = new OpenChestTask(_logic, _guiManager, _dataCenter);
			task.InitOpenChest(value);
			task.Start();
		}

		[ActionHandler(TutorStartActionType.ActivateBuff)]
		protected void ActivateBuff(string value, Dictionary<string, string> additionalParams)
		{
			_logic.Commands.ActivateBuff(value, true);

			_guiManager.TryGet((ScreenMain screen) =>
			{
				screen.InitShieldStatus();
			});
		}
	}
}
