using System.Collections.Generic;
using Evtedor.Gui;
using Evtedor.SharedLogic;

namespace Evtedor.Tutorial.Helpers
{
    /// <summary>
    /// Tutorial step handlers for the game's screens and its traffic to the server.
    /// </summary>
    public class GuiHelper : BaseHelper
    {
        public GuiHelper(GuiManager guiManager, DataCenter dataCenter, ISharedLogic logic) : base(dataCenter)
        {
        }

        /// <summary>
        /// Sends the commands done so far at once, so the server has the step's results.
        /// </summary>
        [ActionHandler(TutorStartActionType.SendBatch)]
        protected void SendBatch(string value, Dictionary<string, string> additionalParams)
        {
            GameStateManager.SendBatch(true);
        }
    }
}
