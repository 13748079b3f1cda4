/*
 * Keeps at most one item selected among a set of ISelectable objects and reports each change. Add
 * subscribes OnSelected to every item's Select event. OnSelected sets each item's flag so that
 * only the item it was given stays selected, then raises Changed. The Select overloads set one
 * item's flag directly, or, given null or a bad index, clear the whole group.
 */
using System;
using System.Collections.Generic;
using Evtedor.Gui;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Evtedor.Gui
{
    public class SelectableGroup: IDisposable
    {
        /// <summary>
        /// Duplicates are never stored, because Add checks Contains first, so each item carries the
        /// handler only once.
        /// </summary>
        private List<ISelectable> _selectables = new List<ISelectable>();
        public event Action<ISelectable> Changed;

        /// <summary>
        /// Returns the first item whose flag is set, or null when none is.
        /// </summary>
        public ISelectable Selected { 
            get
            {
                return _selectables.FirstOrDefault(s => s.Selected);
            }
        }
            

        /// <summary>
        /// Only sets this item's flag; clearing the others relies on the item raising Select to
        /// reach OnSelected. Passing null clears every item and raises Changed with null.
        /// </summary>
        public void Select(ISelectable selectable)
        {
            if (selectable != null)
            {
                selectable.Selected = true;
            }
            else
            {
                OnSelected(null);
            }
        }

        /// <summary>
        /// An index outside 0 to Count-1 logs a warning and clears the selection, as null does
        /// above.
        /// </summary>
        public void Select(int selectIndex)
        {
            if (selectIndex >= 0 && selectIndex < _selectables.Count)
            {
                _selectables[selectIndex].Selected = true;
            }
            else
            {
                Debug.LogWarning(string.Format("Selected index {0} is out of bounds [0; {1}]", selectIndex, _selectables.Count));
                OnSelected(null);
            }
        }

        public void Add(params ISelectable[] selectables)
        {
            foreach (var sel in selectables)
            {
                if (!_selectables.Contains(sel))
                {
                    sel.Select += OnSelected;
                    _selectables.Add(sel);
                }
            }
        }

        private void OnSelected(ISelectable selectable)
        {
            foreach (var sel in _selectables)
            {
                sel.Selected = (sel == selectable);
            }

            if (Changed != null)
            {
                Changed(selectable);
            }
        }

        /// <summary>
        /// The list is set to null, so the group must not be used after Dispose.
        /// </summary>
        public void Dispose()
        {
            foreach (var sel in _selectables)
            {
                sel.Select -= OnSelected;
            }
            _selectables = null;
            Changed = null;
        }
    }
}
