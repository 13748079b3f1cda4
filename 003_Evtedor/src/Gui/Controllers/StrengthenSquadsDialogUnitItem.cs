/*
 * One preview entry that shows a unit icon with a count. The string overload loads the sprite
 * through ResourceStorage and applies it in a callback, so the count text appears only once that
 * callback runs. The Sprite overload sets both immediately.
 */
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class StrengthenSquadsDialogUnitItem : MonoBehaviour
    {
        [SerializeField]
        private Text _textCount;

        [SerializeField]
        private Image _icon;

        public void Init(string iconName, int count)
        {
            var resource = ResourceStorage.Instance.Get<Sprite>(iconName);
            resource.GetAsset(sprite =>
            {
                Init(sprite, count);
            });
        }

        public void Init(Sprite icon, int count)
        {
            _icon.sprite = icon;
            _textCount.text = count.ToString();
        }
    }
}
