namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The battle screen's squad group buttons: whether a click on them acts, which the tutorial
    /// turns off while it leads the player.
    /// </summary>
    public static class ScreenBattleGroup
    {
        public static bool EnableClick = true;
    }
}
