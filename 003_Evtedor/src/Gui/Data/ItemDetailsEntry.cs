namespace Evtedor.Gui.Data
{
    /// <summary>
    /// One row of an item's details: label, icon id, value, tooltip hint and the increase the
    /// next level brings (null when none).
    /// </summary>
    public class ItemDetailsEntry
    {
        #region Constructors

        public ItemDetailsEntry(string label, string iconId, string value, string hint, InfoDetailsIncreaseData increase = null)
        {
            this.Label = label;
            this.IconId = iconId;
            this.Value = value;
            this.Hint = hint;
            this.Increase = increase;
        }

        #endregion

        #region Properties

        public string Label { get; private set; }

        public string IconId { get; private set; }

        public string Value { get; private set; }

        public string Hint { get; private set; }

        public InfoDetailsIncreaseData Increase { get; private set; }

        #endregion
    }
}
