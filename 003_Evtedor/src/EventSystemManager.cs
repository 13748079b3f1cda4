using Elravan.EventSystems;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor
{
    /// <summary>
    /// The scene's event system as the game uses it: the object last tapped, and the input module
    /// that can limit taps to one object (the tutorial does).
    /// </summary>
    public static class EventSystemManager
    {
        public static IExtendedInputModule ExtendedInputModule
        {
            get { return EventSystem.current == null ? null : EventSystem.current.currentInputModule as IExtendedInputModule; }
        }

        /// <summary>The object the player tapped last, as a map object reports it.</summary>
        public static GameObject ClickedObject { get; private set; }

        public static void SetClickedObject(GameObject clicked)
        {
            ClickedObject = clicked;
        }
    }
}
