/*
 * Activates an entry for one hero and loads its icon by resource key without waiting, desaturating
 * it when the hero is dead.
 */
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class BattleEndDialogHeroExpItem : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;

        public void Init(string icon, bool dead)
        {
            gameObject.SetActive(true);
            // The sprite is set in the callback, which may run after Init returns; the
            // desaturation below is applied at once.
            ResourceStorage.Instance.Get<Sprite>(icon).GetAsset(
                sprite =>
                {
                    _icon.sprite = sprite;
                }
            );
            if (dead)
            {
                GuiEffect.Desaturate(_icon.gameObject, true);
            }
        }

    }
}
