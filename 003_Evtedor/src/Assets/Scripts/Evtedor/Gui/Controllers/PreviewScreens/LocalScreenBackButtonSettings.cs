/*
 * Component on the back button settings prefab that holds the configured entries and returns the
 * one for a requested type.
 */
using System;
using Elravan.Locale;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens
{
    public class LocalScreenBackButtonSettings : MonoBehaviour
    {
        [SerializeField] private LocalScreenBackButtonSetting[] _settings;

        public LocalScreenBackButtonSetting GetSettings(BackButtonType type)
        {
            // If several entries share a type, the first one in the array wins; a missing type
            // throws instead of returning null.
            LocalScreenBackButtonSetting setting = _settings.FirstOrDefault(s => s.type == type);
            if(setting == null)
            {
                throw new Exception($"BackButtonSettings not configured properly. Cant find settings for type = {type}");
            }
            return setting;
        }
    }
}
