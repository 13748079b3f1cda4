namespace Evtedor.Gui.Data
{
    /// <summary>
    /// The locale keys of a dialog's title and text, and the name of the object it is about.
    /// </summary>
    public class StringsEntry
    {
        #region Constructors

        public StringsEntry(string title, string text, string objectName)
        {
            this.Title = title;
            this.Text = text;
            this.ObjectName = objectName;
        }

        #endregion

        #region Properties

        public string Title { get; private set; }

        public string Text { get; private set; }

        public string ObjectName { get; private set; }

        #endregion
    }
}
