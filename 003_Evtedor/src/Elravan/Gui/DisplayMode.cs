namespace Elravan.Gui
{
    /// <summary>
    /// How GuiManagerBase opens a screen or dialog among those already open. Each one goes on top
    /// of the stack of open GUIs.
    /// </summary>
    public enum DisplayMode
    {
        /// <summary>The GUIs under it stay as they are.</summary>
        Normal,
        /// <summary>A modal backdrop goes behind it; the GUIs under it stay visible.</summary>
        Modal,
        /// <summary>The GUIs under it are hidden until it closes.</summary>
        Hide,
        /// <summary>The open GUIs close first, except those kept (opened with savePrevious).</summary>
        ReplaceStack,
        /// <summary>Every open GUI closes first, kept ones too.</summary>
        ReplaceAll
    }
}
