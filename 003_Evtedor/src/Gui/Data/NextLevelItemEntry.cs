namespace Evtedor.Gui.Data
{
    /// <summary>
    /// An item the next headquarters level brings: how many, its icon, whether it is new, and its
    /// name and description keys.
    /// </summary>
    public class NextLevelItemEntry
    {
        #region Constructors

        public NextLevelItemEntry(int number, string iconId, bool isNew, string name, string description)
        {
            this.Number = number;
            this.IconId = iconId;
            this.IsNew = isNew;
            this.Name = name;
            this.Description = description;
        }

        #endregion

        #region Properties

        public int Number { get; private set; }

        public string IconId { get; private set; }

        public bool IsNew { get; private set; }

        public string Name { get; private set; }

        public string Description { get; private set; }

        #endregion
    }
}
