/*
 * Handles clicks on the backdrop behind a dialog. Init must supply the manager and the dialog
 * before any click arrives. A click closes a GuiController dialog only when it is not marked
 * modal; any other controller type is closed through the manager.
 */
using Elravan.Gui;
using UnityEngine;

namespace Evtedor.Gui
{
    public class Modal : MonoBehaviour
    {
        private GuiManager _guiManager;
        private GuiControllerBase _dialogController;

        public void Init(GuiManager guiManager, GuiControllerBase dialogController)
        {
            _guiManager = guiManager;
            _dialogController = dialogController;
        }

        public void OnClicked()
        {
            var dialogController = _dialogController as GuiController; 
            if (dialogController != null)
            {
                if (!dialogController.IsModal)
                {
                    dialogController.Close();
                }
            }
            else
            {
                _guiManager.Close(_dialogController);
            }
        }
    }
}
