/*
 * Offers a paid speed-up. If the cost has a positive amount of the "real" resource, a modal
 * SimpleDialog asks for confirmation and runs onSpeedup on OK. Otherwise onSpeedup runs at once
 * and null is returned, so callers must handle a null dialog.
 */
using System;
using Elravan.Gui;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers
{
    public static class SpeedupDialog
    {
        public static SimpleDialog Show(GuiManager guiManager, StringsEntry stringsEntry, PlayerResources cost, Action speedUpCallback, ButtonEntry buttonEntry = null, Action buttonCallback = null)
        {
            // Unpacks the strings entry, and ObjectName becomes the target that is localized
            // below.
            return Show(guiManager, stringsEntry.Title, stringsEntry.Text, cost, stringsEntry.ObjectName, speedUpCallback, buttonEntry, buttonCallback);
        }

        public static SimpleDialog Show(GuiManager guiManager, string title, string description, PlayerResources cost, string target, Action onSpeedup, ButtonEntry buttonEntry = null, Action buttonCallback = null)
        {
            SimpleDialog simpleDialog = null;
            int resource = cost.GetResource("real");
            if (resource > 0)
            {
                simpleDialog = (SimpleDialog) guiManager.Show<SimpleDialog>(DisplayMode.Modal, false);
                // The price is passed both as the OK label text, which SimpleDialogControlsBlock
                // shows as it is because it is numeric, and as an integer.
                simpleDialog.InitOkDialogWithArgs(title, description, resource.ToString(), Locale.TryGet(target), resource);
                simpleDialog.InitCostCheck(cost);
                simpleDialog.OnOkCallback += onSpeedup;
                // The optional button is added only when both the entry and its callback are
                // given.
                if (buttonEntry != null && buttonCallback != null)
                    simpleDialog.InitOptionalButton(Locale.TryGet(buttonEntry.Label), buttonEntry.Icon, buttonCallback);
            }
            else
                onSpeedup();
            return simpleDialog;
        }
    }
}
