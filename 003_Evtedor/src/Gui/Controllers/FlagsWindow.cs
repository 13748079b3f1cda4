/*
 * Builds one FlagsWindowElement per flag definition under _container, preceded by one element with
 * no key or definition, and refreshes them all on UpdateView. Flags are ordered by guiOrder
 * ascending, and a missing guiOrder counts as 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class FlagsWindow : GuiController
    {
        [SerializeField]
        private GameObject _elementPrefab;
        [SerializeField]
        private GameObject _container;

        private List<FlagsWindowElement> _elements = new List<FlagsWindowElement>();

        /// <summary>
        /// Each call appends a new set of elements to _elements and keeps the earlier ones.
        /// </summary>
        public void Init()
        {
            // The first element gets a null key and a null definition, and it always comes before
            // the flags.
            FlagsWindowElement element = _elementPrefab.InstantiateInParent<FlagsWindowElement>(_container.transform);
            element.Init(null, null, this, _logic, _dataCenter, _guiManager);
            _elements.Add(element);
            
            // For example, guiOrder values 2, missing and 1 sort to missing (0), then 1, then 2.
            var flags = _logic.Defs.flags.ToList();
            // сортировка по guiOrder
            flags.Sort((keyValue1, keyValue2) => keyValue1.Value.guiOrder.GetValueOrDefault() - keyValue2.Value.guiOrder.GetValueOrDefault());
            
            foreach (var flagDefPair in flags)
            {
                FlagsWindowElement elem = _elementPrefab.InstantiateInParent<FlagsWindowElement>(_container.transform);
                elem.Init(flagDefPair.Key, flagDefPair.Value, this, _logic, _dataCenter, _guiManager);
                _elements.Add(elem);
            }
        }

        public void UpdateView()
        {
            // Every element created by Init refreshes its own view.
            foreach (var element in _elements)
            {
                element.UpdateView();
            }
        }
    }
}
