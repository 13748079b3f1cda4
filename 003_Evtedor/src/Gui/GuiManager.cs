using Elravan.Gui;
using Elravan.Payments;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Gui
{
    /// <summary>
    /// The game's GUI manager: opens the screens and dialogs that GuiMap names, hands the shared
    /// logic and models to their controllers, and puts the Modal backdrop behind modal dialogs.
    /// </summary>
    public class GuiManager : GuiManagerBase
    {
        private readonly IGuiMap _guiMap = new GuiMap();
        private ISharedLogic _logic;
        private DataCenter _dataCenter;
        private PlayerInfoManager _playerInfoManager;
        private PaymentManager _payments;

        protected override IGuiMap GuiMap
        {
            get { return _guiMap; }
        }

        /// <summary>
        /// Sets what the controllers opened from now on get. Before the logic is ready (the
        /// loading screen) they get nulls.
        /// </summary>
        public void SetLogic(ISharedLogic logic, DataCenter dataCenter, PlayerInfoManager playerInfoManager, PaymentManager payments)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _playerInfoManager = playerInfoManager;
            _payments = payments;
        }

        protected override void InitController(GuiControllerBase controller)
        {
            var guiController = controller as GuiController;
            if (guiController != null)
            {
                guiController.InitContext(this, _logic, _dataCenter, _playerInfoManager, _payments);
            }
        }

        protected override GameObject CreateBackdrop(GuiControllerBase controller)
        {
            var prefab = UnityEngine.Resources.Load<GameObject>(_guiMap.GetModalPrefabName());
            if (prefab == null)
            {
                return null;
            }
            var backdrop = (GameObject)Instantiate(prefab);
            backdrop.name = prefab.name;
            var modal = backdrop.GetComponent<Modal>();
            if (modal == null)
            {
                modal = backdrop.AddComponent<Modal>();
            }
            modal.Init(this, controller);
            return backdrop;
        }

        private void Update()
        {
            // The Android back button arrives as the Escape key.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ProcessBackButton();
            }
        }

        /// <summary>Shows a short message over the screen.</summary>
        public void ShowAlert(string text)
        {
            TryGetOrCreate<ScreenMessage>(DisplayMode.Normal, true).ShowAlert(text);
        }

        /// <summary>Shows a short warning over the screen.</summary>
        public void ShowWarning(string text)
        {
            TryGetOrCreate<ScreenMessage>(DisplayMode.Normal, true).ShowWarning(text);
        }
    }
}
