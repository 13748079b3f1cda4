/*
 * Fills one row of a damage list with a name and a number, and tints only the name, with one of
 * two inspector-set colours chosen by whether the entry is an enemy.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class TopDamageElement : MonoBehaviour
    {
        [SerializeField]
        private Text _name;
        [SerializeField]
        private Text _value;
        [SerializeField]
        private Color _friendColor;
        [SerializeField]
        private Color _enemyColor;

        public void Init(string name, int value, bool isEnemy)
        {
            _name.text = name;
            _name.color = isEnemy ? _enemyColor : _friendColor;
            _value.text = value.ToString();
        }
    }
}
