using Elravan.Gui;
using Elravan.Payments;
using Evtedor.SharedLogic;

namespace Evtedor.Gui
{
    /// <summary>
    /// The base of the game's screens and dialogs: GuiManager hands in the shared logic, the
    /// models and the managers they read.
    /// </summary>
    public class GuiController : GuiControllerBase
    {
        protected ISharedLogic _logic;
        protected GuiManager _guiManager;
        protected DataCenter _dataCenter;
        protected PlayerInfoManager _playerInfoManager;
        protected PaymentManager _payments;

        /// <summary>A modal GUI stays open when its backdrop is clicked or the back button pressed.</summary>
        public bool IsModal { get; set; }

        internal void InitContext(GuiManager guiManager, ISharedLogic logic, DataCenter dataCenter,
            PlayerInfoManager playerInfoManager, PaymentManager payments)
        {
            _guiManager = guiManager;
            _logic = logic;
            _dataCenter = dataCenter;
            _playerInfoManager = playerInfoManager;
            _payments = payments;
        }

        public override bool OnAndroidBackButton()
        {
            if (!IsModal)
            {
                Close();
            }
            return true;
        }
    }
}
