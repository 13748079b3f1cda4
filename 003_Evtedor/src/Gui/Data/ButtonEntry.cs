/*
 * Holds an immutable button label and icon name.
 */
namespace Evtedor.Gui.Data
{
    public class ButtonEntry
    {
        #region Constructors

        public ButtonEntry(string label, string icon)
        {
            this.Label = label;
            this.Icon = icon;
        }

        #endregion

        #region Properties

        public string Label { get; private set; }

        public string Icon { get; private set; }

        #endregion
    }
}
