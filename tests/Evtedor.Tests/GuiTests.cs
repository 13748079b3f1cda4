/*
 * Drives GuiManager through its display modes: opening screens and dialogs, a modal backdrop,
 * screens hidden under a full one, replacing the stack, the back button and the counted connecting
 * overlay. Every test builds its own manager on a fresh GameObject and calls EngineHost.Step
 * wherever an assertion depends on work done in a frame. Click finds a dialog's button by its
 * object name, sends it a pointer click and steps a frame, so the dialog's closing has taken
 * effect before the caller checks.
 */
using System.Linq;
using Elravan.Gui;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Evtedor.Tests
{
    [Collection("Engine")]
    public class GuiTests
    {
        private static GuiManager CreateGuiManager()
        {
            var guiManager = new GameObject("GuiManager").AddComponent<GuiManager>();
            guiManager.DisableBackButtonProcessing(false);
            return guiManager;
        }

        /// <summary>
        /// Single throws when no button, or more than one, has that name, so a renamed button fails
        /// the test here instead of a different button being clicked.
        /// </summary>
        private static void Click(SimpleDialog dialog, string button)
        {
            dialog.GetComponentsInChildren<Button>().Single(b => b.name == button)
                .OnPointerClick(new PointerEventData(null));
            EngineHost.Step();
        }

        [Fact]
        public void Show_opens_a_screen_by_its_GuiMap_path_and_TryGet_finds_it()
        {
            var guiManager = CreateGuiManager();

            var loading = guiManager.Show<ScreenLoading>();
            EngineHost.Step();

            // The instance keeps its prefab's name, so GuiMap's path for ScreenLoading must be
            // "Gui/" followed by that name.
            Assert.Equal("Gui/" + loading.gameObject.name, new GuiMap().GetPrefabName<ScreenLoading>());
            // Opened GUI is parented straight under the manager's transform.
            Assert.Same(guiManager.transform, loading.transform.parent);
            Assert.Same(loading, guiManager.TryGet<ScreenLoading>());
            // LastOpenedGui is static and holds the type name from the latest Show.
            Assert.Equal("ScreenLoading", GuiManager.LastOpenedGui);
        }

        [Fact]
        public void A_modal_dialog_over_a_screen_closes_back_to_it()
        {
            var guiManager = CreateGuiManager();
            GuiControllerBase top = null;
            // The handler keeps the controller the manager last reported as top, and the
            // assertions below read it.
            guiManager.TopChanged += controller => top = controller;
            var screen = guiManager.Show<ScreenLoading>(DisplayMode.Hide);

            // A Modal show adds exactly one Modal backdrop under the manager, which the Single
            // call below depends on.
            var dialog = guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            EngineHost.Step();
            var backdrop = guiManager.GetComponentsInChildren<Modal>().Single();
            Assert.Same(dialog, top);
            Assert.True(guiManager.HasOpenWindows());

            // Clicking the backdrop closes the dialog, and the top goes back to the screen under
            // it.
            backdrop.OnClicked();
            EngineHost.Step();

            Assert.Same(screen, top);
            Assert.Null(guiManager.TryGet<SimpleDialog>());
            // An alert shown after that neither becomes top nor brings a backdrop back.
            guiManager.ShowAlert("clan_carrier_built");
            Assert.Same(screen, top);
            Assert.Empty(guiManager.GetComponentsInChildren<Modal>());
            // Opening a modal dialog over the screen did not deactivate the screen.
            Assert.True(screen.gameObject.activeSelf);
        }

        [Fact]
        public void SimpleDialog_OK_button_runs_its_callback()
        {
            var guiManager = CreateGuiManager();
            var dialog = guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            dialog.InitOkDialog("error_title", "replay_deprecated", "ok_button");
            bool ok = false, closed = false;
            dialog.OnOkCallback += () => ok = true;
            dialog.OnCloseCallback += () => closed = true;
            EngineHost.Step();

            // One click on OK runs both the OK and the close callbacks and removes the dialog.
            Click(dialog, "_okButton");

            Assert.True(ok);
            Assert.True(closed);
            Assert.Null(guiManager.TryGet<SimpleDialog>());
        }

        [Fact]
        public void A_yes_no_dialog_runs_the_answer_given_and_closes()
        {
            var guiManager = CreateGuiManager();
            var dialog = guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            dialog.InitYesNoDialog("goto_base_title", "goto_base_question", "goto_button", "cancel_button");
            bool yes = false, no = false;
            dialog.OnYesCallback += () => yes = true;
            dialog.OnNoCallback += () => no = true;
            EngineHost.Step();

            // A yes/no dialog has no OK button, only its yes and no buttons.
            Assert.DoesNotContain(dialog.GetComponentsInChildren<Button>(), b => b.name == "_okButton");
            Click(dialog, "_noButton");

            // Only the callback for the answer clicked runs.
            Assert.False(yes);
            Assert.True(no);
            Assert.Null(guiManager.TryGet<SimpleDialog>());
        }

        [Fact]
        public void A_full_screen_hides_what_is_under_it_until_it_closes_and_the_hidden_one_keeps_running()
        {
            // The assertions read EngineHost.DescribeScreen, so the host is reset before this test
            // opens anything.
            EngineHost.Reset();
            var guiManager = CreateGuiManager();
            var under = guiManager.Show<ScreenMessage>(DisplayMode.Hide, true);
            var full = guiManager.Show<ScreenLoading>(DisplayMode.Hide);
            EngineHost.Step();
            // Hidden means left out of what is shown, not deactivated: the screen underneath stays
            // active and enabled.
            Assert.DoesNotContain("ScreenMessage", EngineHost.DescribeScreen());
            Assert.True(under.isActiveAndEnabled);

            guiManager.Close(full);
            EngineHost.Step();

            // Closing the full screen brings the hidden one back into the description.
            Assert.Contains("ScreenMessage", EngineHost.DescribeScreen());
            Assert.Null(guiManager.TryGet<ScreenLoading>());
        }

        [Fact]
        public void Replacing_the_stack_keeps_only_what_was_opened_with_savePrevious()
        {
            var guiManager = CreateGuiManager();
            // The true third argument marks what the stack replacement below keeps; the next two
            // shows leave it off.
            var kept = guiManager.Show<ScreenMessage>(DisplayMode.Hide, true);
            guiManager.Show<ScreenLoading>();
            guiManager.Show<SimpleDialog>(DisplayMode.Modal);

            // ReplaceStack closes ScreenLoading and the dialog and keeps kept, and HasOpenWindows
            // is false afterwards even with the overlay up.
            guiManager.Show<BlockingOverlay>(DisplayMode.ReplaceStack);
            EngineHost.Step();

            Assert.Same(kept, guiManager.TryGet<ScreenMessage>());
            Assert.Null(guiManager.TryGet<ScreenLoading>());
            Assert.Null(guiManager.TryGet<SimpleDialog>());
            Assert.False(guiManager.HasOpenWindows());

            // ReplaceAll also closes what was kept and the overlay.
            guiManager.Show<SimpleDialog>(DisplayMode.ReplaceAll);
            Assert.Null(guiManager.TryGet<ScreenMessage>());
            Assert.Null(guiManager.TryGet<BlockingOverlay>());
        }

        [Fact]
        public void The_back_button_closes_a_dialog_unless_it_is_modal()
        {
            var guiManager = CreateGuiManager();
            var dialog = guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            // A modal dialog takes the back press (the call returns true) but stays open.
            dialog.IsModal = true;

            Assert.True(dialog.OnAndroidBackButton());
            Assert.Same(dialog, guiManager.TryGet<SimpleDialog>());

            dialog.IsModal = false;
            // Once the dialog is not modal, the same press still returns true and this time closes
            // it.
            Assert.True(dialog.OnAndroidBackButton());
            Assert.Null(guiManager.TryGet<SimpleDialog>());
        }

        [Fact]
        public void The_blocking_overlay_stays_until_each_ShowConnecting_is_hidden()
        {
            var guiManager = CreateGuiManager();
            // Two shows need two Hide calls with false before the overlay goes.
            BlockingOverlay.ShowConnecting(guiManager);
            BlockingOverlay.ShowConnecting(guiManager);

            BlockingOverlay.Hide(guiManager, false);
            Assert.NotNull(guiManager.TryGet<BlockingOverlay>());
            BlockingOverlay.Hide(guiManager, false);
            Assert.Null(guiManager.TryGet<BlockingOverlay>());

            BlockingOverlay.ShowConnecting(guiManager);
            BlockingOverlay.ShowConnecting(guiManager);
            // Hide without the second argument closes the overlay at once, although it was shown
            // twice.
            BlockingOverlay.Hide(guiManager);
            Assert.Null(guiManager.TryGet<BlockingOverlay>());
        }
    }
}
