/*
 * Row showing a hero with its localized name, level and icon. The icon sprite is requested from
 * the resource storage and set when it arrives, and the resource handle is released when the
 * object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common.Resources;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Elravan.Resources;
using Elravan.Locale;

namespace Evtedor.Gui.Controllers
{
    public class RemovedHeroItem : MonoBehaviour
    {
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Text _name;
        [SerializeField]
        private Text _level;

        private IResource<Sprite> _resource;

        public void Init(string name,string icon ,int level)
        {
            _name.text = Locale.TryGet(name);
            // The stored level is shown plus one, so a level of 0 is displayed as 1.
            _level.text = Locale.TryGet("formated_level", level + 1);
            _resource = ResourceStorage.Instance.Get<Sprite>(icon);
            if(_resource != null)
                _resource.GetAsset(sprite =>{
                    _icon.sprite = sprite;
					_icon.SetNativeSize();
				});
        }

        private void OnDestroy ()
        {
            if (_resource != null) {
                _resource.Dispose ();
                _resource = null;
            }
        }
    }
}
