/*
 * Shows one video-offer prize as an icon with a count. Init takes the first non-null prize choice
 * in this order: chest, hero boost, hero parts, resource. Chest and boost icons load
 * asynchronously through ResourceStorage, resource icons come from the sprite map, and hero parts
 * get a HeroPartIcon placed under the hidden image. Init can run again, because it first removes
 * any earlier hero part icon.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using lanvetor.evtedor.defData;
using evtedor.lanvetor.commonTypes;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;

namespace Evtedor.Gui.Controllers
{
    public class VideoOfferReward : MonoBehaviour
    {
        [SerializeField] private Text _countText;
        [SerializeField] private Image _image;
        [SerializeField] private SpritesMap _spriteMap;
        [SerializeField] private GameObject _heroPartIconPrefab;

        /// <summary>
        /// Disposed in OnDestroy.
        /// </summary>
        private IResource<Sprite> _resource;
        private HeroPartIcon _heroPartIcon;

        public void Init(PrizeReward prize, ISharedLogic sharedLogic)
        {
            string imageId = null;
            int count = 0;
            _image.enabled = true;
            if (_heroPartIcon != null)
            {
                Destroy(_heroPartIcon.gameObject);
                _heroPartIcon = null;
            }

            if (prize.choice.chest != null)
            {
                var chest = sharedLogic.Defs.chests[prize.choice.chest.id];
                imageId = chest.icon;
                count = prize.choice.chest.count;
            }
            else if (prize.choice.heroBoostConsumable != null)
            {
                var heroBoost = sharedLogic.Defs.heroBoostConsumables[prize.choice.heroBoostConsumable.id];
                imageId = heroBoost.smallIcon;
                count = prize.choice.heroBoostConsumable.count;
            }
            else if (prize.choice.heroParts != null)
            {
                // HeroPartIcon shows its own count, so count stays 0 and the count text is hidden.
                _image.enabled = false;
                _heroPartIcon = _heroPartIconPrefab.InstantiateInParent<HeroPartIcon>(_image.gameObject.transform, false);
                var heroSkinString = sharedLogic.Defs.heroes[prize.choice.heroParts.id].smallIcon;
                _heroPartIcon.SetIcon(heroSkinString, prize.choice.heroParts.count);
                _heroPartIcon.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            }
            else if (prize.choice.resource != null)
            {
                _image.sprite = _spriteMap.GetSprite(prize.choice.resource.id);
                count = prize.choice.resource.count;
            }

            if (imageId != null)
            {
                _resource = ResourceStorage.Instance.Get<Sprite>(imageId);
                _resource.GetAsset((sprite) =>
                {
                    _image.sprite = sprite;
                });
            }

            // A count of 0 or 1 hides the number.
            _countText.gameObject.SetActive(count > 1);
            _countText.text = count.ToString();
        }

        void OnDestroy()
        {
            if (_resource != null)
                _resource.Dispose();
        }
    }
}
