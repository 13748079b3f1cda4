namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The research dialog's tabs, by index: units first, then actions.
    /// </summary>
    public enum ResearchType
    {
        Units = 0,
        Actions = 1
    }
}
