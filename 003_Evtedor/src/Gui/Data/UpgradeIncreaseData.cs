namespace Evtedor.Gui.Data
{
    /// <summary>
    /// Increase hint of a plain upgrade step: the value alone, with no bonus hint.
    /// </summary>
    public class UpgradeIncreaseData : InfoDetailsIncreaseData
    {
        #region Constructors

        public UpgradeIncreaseData(string value)
            : base(value, 0x3C9A1E)
        {
        }

        #endregion
    }
}
