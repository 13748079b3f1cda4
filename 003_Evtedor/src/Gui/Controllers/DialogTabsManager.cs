using System.Collections.Generic;
using Evtedor.Gui.Data;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The tabs of a dialog: one selected at a time, its content shown and the others hidden.
    /// Selecting a tab, by Init or by its button, calls the tab's handler.
    /// </summary>
    public class DialogTabsManager : MonoBehaviour
    {
        [SerializeField]
        private List<TabCallbackEntry> _tabs = null;

        private bool _buttonsBound;

        public int SelectedTab { get; private set; }

        public void Init(int tab)
        {
            if (!_buttonsBound)
            {
                _buttonsBound = true;
                for (int i = 0; i < _tabs.Count; i++)
                {
                    int index = i;
                    _tabs[i].Tab.Button.onClick.AddListener(() => Select(index));
                }
            }
            Select(tab);
        }

        private void Select(int tab)
        {
            SelectedTab = tab;
            for (int i = 0; i < _tabs.Count; i++)
            {
                _tabs[i].Tab.Selected = i == tab;
                if (_tabs[i].Content != null)
                {
                    _tabs[i].Content.SetActive(i == tab);
                }
            }
            if (tab >= 0 && tab < _tabs.Count && _tabs[tab].OnSelected != null)
            {
                _tabs[tab].OnSelected.Invoke();
            }
        }
    }
}
