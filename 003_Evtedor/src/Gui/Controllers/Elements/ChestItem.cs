/*
 * Shows a chest tile in the market with its localized name and description, an owned count, and an
 * icon that appears once its sprite loads. OpenChest raises OpenClicked and then asks the hero
 * select screen to refresh the element keyed by the chest's name.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ChestItem : MarketElementBase
    {
        [SerializeField] private Text _name;
        [SerializeField] private Text _desc;
        [SerializeField] private Image _icon;
        [SerializeField] private Counter _counter;
        private ChestDef _chest;
        private ScreenHeroSelect _screenHeroSelect;
        private IResource<Sprite> _spriteResource;

        public event Action OpenClicked;

        public void Init(ChestDef chest, int count, ScreenHeroSelect screenHeroSelect)
        {
            _chest = chest;
            _screenHeroSelect = screenHeroSelect;
            // The icon stays hidden until OnLoaded supplies the sprite and sizes it.
            _icon.enabled = false;
            _spriteResource = ResourceStorage.Instance.Get<Sprite>(chest.icon);
	        _spriteResource.GetAsset( OnLoaded );
            _counter.SetValue(count);
            _name.text = Locale.TryGet(chest.name);
            _desc.text = Locale.TryGet(chest.desc);
        }

	    private void OnLoaded( Sprite _sprite )
        {
            _icon.sprite = _sprite;
			_icon.SetNativeSize();
	        _icon.enabled = true;
        }

        public void OpenChest()
        {
            if (OpenClicked != null)
            {
                OpenClicked();
                // The refresh runs only when OpenClicked has subscribers, and only after they have
                // run.
                _screenHeroSelect.UpdateElement(_chest.name);
            }
        }

        private void OnDestroy()
        {
            if (_spriteResource != null)
            {
                _spriteResource.Dispose();
                _spriteResource = null;
            }
            OpenClicked = null;
        }

        /// <summary>
        /// Chest tiles show no status icon, so the base update is replaced with nothing.
        /// </summary>
        protected override void UpdateStatusIcon()
        {
            return;
        }
    }
}
