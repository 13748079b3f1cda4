/*
 * Fills a clan member bubble with a numbered title and an attack or win count with its icon.
 */
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ClanMemberInfoBubble : MonoBehaviour
    {
        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _attackCount;

        [SerializeField]
        private Image _icon;

        [SerializeField]
        private SpritesMap _spritesMap;

        public void Init(string title, int number, int attackCount, bool isEnemy)
        {
            // The number is zero-based on input. Example: 0 and "Alpha" show "1: Alpha".
            _title.text = string.Format("{0}: {1}", number + 1, title);

            // Only an enemy with zero attacks hides the count and icon; an ally with zero shows
            // "x0".
            if (attackCount == 0 && isEnemy != false)
            {
                _attackCount.gameObject.SetActive(false);
                _icon.gameObject.SetActive(false);
                return;
            }

            _attackCount.text = string.Format("x{0}", attackCount);
            _icon.sprite = isEnemy != false ? _spritesMap.GetSprite("win") : _spritesMap.GetSprite("attack");
        }
    }
}
