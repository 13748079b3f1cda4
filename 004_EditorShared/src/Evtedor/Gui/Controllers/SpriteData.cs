/*
 * Serializable record pairing a string identifier with a Unity Sprite.
 */
using System;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    [Serializable]
    public class SpriteData
    {
        public string Id;
        public Sprite Sprite;
    }
}
