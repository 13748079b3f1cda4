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
        /// <summary>
        /// The open GUIs close, except the full screens (Hide) and overlays (Normal) kept
        /// (opened with savePrevious): earlier screens that replaced the stack and the dialogs go.
        /// </summary>
        ReplaceStack,
        /// <summary>Every open GUI closes first, kept ones too.</summary>
        ReplaceAll,
        /// <summary>It replaces the window that opened it (the top one), in that window's mode.</summary>
        child_document,
        /// <summary>It replaces an open GUI of its type, in that one's mode; with none open, as Modal.</summary>
        PUSH_BACK,
        /// <summary>A document of its own over the one that opened it, which is hidden until it closes.</summary>
        separate_document = Hide
    }
}
