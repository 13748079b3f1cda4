/*
 * Listens to the shared logic's clan command events and shows a blocking "connecting" overlay
 * while a clan command runs. The overlay is removed when the command completes or fails. On
 * execute it also attaches a common error handler to the task, which turns the server's result
 * message into a modal dialog or an alert. The overlay is tracked in one field, so repeated
 * executes reuse the overlay already shown and repeated unblocks do nothing.
 */
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Server;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Models
{
    public class ServerCommandsManager
    {
        private readonly ISharedLogic _sharedLogic;
        private readonly GuiManager _guiManager;
        /// <summary>
        /// Non-null only while the overlay is up; BlockScreen and UnblockScreen keep this field and
        /// the screen in step.
        /// </summary>
        private BlockingOverlay _blockingOverlay;

        public ServerCommandsManager(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager)
        {
            _sharedLogic = sharedLogic;
            _guiManager = guiManager;
            _sharedLogic.ClanCommandExecute += OnClanCommandExecute;
            _sharedLogic.ClanCommandComplete += OnClanCommandComplete;
            _sharedLogic.ClanCommandError += OnClanCommandError;
        }

        private void OnClanCommandExecute(ServerCommandTask task)
        {
            BlockScreen();

            // Set on each task as it executes, so every clan command's failure goes through the
            // same message handling.
            task.ErrorUnique = OnClanCommandErrorCommonProcessing;
        }

        private void OnClanCommandComplete(ServerCommandTask task)
        {
            UnblockScreen();
        }

        private void OnClanCommandError(ServerCommandTask task)
        {
            UnblockScreen();
        }

        private void BlockScreen()
        {
            // Overlapping commands share one overlay because this is a single slot, so the first
            // completion or error among them hides it.
            if (_blockingOverlay == null)
            {
                _blockingOverlay = BlockingOverlay.ShowConnecting(_guiManager);
            }
        }

        private void UnblockScreen()
        {
            if (_blockingOverlay != null)
            {
                BlockingOverlay.Hide(_guiManager, false);
                _blockingOverlay = null;
            }
        }

        private void OnClanCommandErrorCommonProcessing(IProcessingTask task)
        {
            SimpleDialog dialog;

            var msg = task.Result.Message;

            string localeKey;

            // Known messages get fixed texts; any other message is looked up as a per-command
            // locale key.
            switch (msg)
            {
                case "MinLevel":
                case "MinRating":
                    dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                    dialog.InitOkDialog("clan_join_error_title", "clan_join_error_rating", "close_button");
                    break;

                case "MaxMembers":
                    dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                    dialog.InitOkDialog("clan_join_error_title", "clan_join_error_maxmembers", "close_button");
                    break;

                // Open dialogs are closed first so the error dialog is not stacked over them.
                case "UnknownError":
                    _guiManager.CloseAllDialogs();
                    dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                    dialog.InitOkDialog("error_title", "clan_unknown_logic_error", "ok_button");
                    break;

                // This case uses a non-modal alert instead of a dialog and leaves the other
                // dialogs open.
                case "MaxIncomingRequests":
                    _guiManager.ShowAlert(Locale.TryGet("clan_join_error_maxincomingrequests"));
                    break;

                default:
                    _guiManager.CloseAllDialogs();
                    dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                    // For example, "NotAMember" becomes "clan_command_error_NotAMember"; if the
                    // locale has no such key, the generic unknown-error text is used.
                    localeKey = "clan_command_error_" + msg;
                    if (!Locale.ContainsKey(localeKey))
                    {
                        localeKey = "clan_unknown_logic_error";
                    }

                    dialog.InitOkDialog("error_title", localeKey, "ok_button");
                    // In the carrier game state, these two errors also send the player home when
                    // OK is pressed.
                    if ((msg == "NotAMember" || msg == "PermissionDenied") && GameStateManager.GameState.IsCarrier)
                    {
                        dialog.OnOkCallback += GameStateManager.ReturnHome;
                    }
                    break;
            }
        }
    }
}
