/*
 * Rebuilds a list of buttons from text and action pairs, optionally under a title. Each Init call
 * first destroys the buttons from the previous call, so the list reflects only the latest data.
 */
using System.Collections.Generic;
using Evtedor.Gui.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class HelpTooltipButton : MonoBehaviour
    {
        [SerializeField]
        private Text _title;
        [SerializeField]
        private GameObject _buttonPrefab;

        private List<GameObject> _buttons = new List<GameObject>();

        /// <summary>
        /// Only this overload sets and shows the title, and the other overload leaves _title as it
        /// was.
        /// </summary>
        public void Init(string title, List<ButtonCallbackEntry> datas)
        {
            _title.text = title;
            _title.gameObject.SetActive(true);
            Init(datas);
        }

        public void Init(List<ButtonCallbackEntry> datas)
        {
            foreach(var button in _buttons)
            {
                Destroy(button);
            }
            _buttons.Clear();

            foreach(var data in datas)
            {
                var btnGo = _buttonPrefab.InstantiateInParent(transform, false);
                _buttons.Add(btnGo);
                // The first Button and the first Text found anywhere under the instance become the
                // clickable part and its label.
                var btn = btnGo.GetComponentInChildren<Button>();
                var txt = btnGo.GetComponentInChildren<Text>();
                btn.onClick.AddListener(data.Action);
                txt.text = data.Text;
            }
        }
    }
}
