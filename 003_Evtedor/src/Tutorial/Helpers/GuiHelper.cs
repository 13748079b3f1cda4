using System.Collections.Generic;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;

namespace Evtedor.Tutorial.Helpers
{
    /// <summary>
    /// Tutorial step handlers for the game's screens and its traffic to the server.
    /// </summary>
    public class GuiHelper : BaseHelper
    {
        private readonly GuiManager _guiManager;
        private string _awaitingButton;

        public GuiHelper(GuiManager guiManager, DataCenter dataCenter, ISharedLogic logic) : base(dataCenter)
        {
            _guiManager = guiManager;
        }

        /// <summary>
        /// Sends the commands done so far at once, so the server has the step's results.
        /// </summary>
        [ActionHandler(TutorStartActionType.SendBatch)]
        protected void SendBatch(string value, Dictionary<string, string> additionalParams)
        {
            GameStateManager.SendBatch(true);
        }

        [ActionHandler(TutorStartActionType.OpenNameDialog)]
        protected void OpenNameDialog(string value, Dictionary<string, string> additionalParams)
        {
            _guiManager.Show<NameDialog>(Elravan.Gui.DisplayMode.Modal).Init();
        }

        /// <summary>
        /// The value is the TutorialName of the button whose tap ends the step.
        /// </summary>
        [SkipHandler(TutorSkipActionType.ButtonTap)]
        protected void ButtonTap(string value, Dictionary<string, string> additionalParams)
        {
            ClearSkipEvents();
            _awaitingButton = value;
            ButtonsController.Instance.AddButtonListener(value, OnButtonTap);
        }

        private void OnButtonTap()
        {
            ClearSkipEvents();
            FireSkipAction();
        }

        public override void ClearSkipEvents()
        {
            if (_awaitingButton != null)
            {
                ButtonsController.Instance.RemoveButtonListener(_awaitingButton, OnButtonTap);
                _awaitingButton = null;
            }
        }
    }
}
