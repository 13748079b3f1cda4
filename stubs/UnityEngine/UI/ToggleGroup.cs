// Stand-in for Unity's UnityEngine.UI.ToggleGroup.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> Toggles = new List<Toggle>();

        public IEnumerable<Toggle> ActiveToggles()
        {
            return Toggles.Where(t => t.isOn);
        }
    }
}
