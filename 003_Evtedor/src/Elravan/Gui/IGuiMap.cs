using System;

namespace Elravan.Gui
{
    /// <summary>
    /// Gives the resource path of the layout prefab of each screen or dialog controller type.
    /// </summary>
    public interface IGuiMap
    {
        string GetPrefabName<T>() where T : GuiControllerBase;

        string GetPrefabName(Type guiType);

        string GetModalPrefabName();
    }
}
