/*
 * Fills one reward badge from a quest's reward and shows one of three layouts: a chest icon, a
 * resource icon with its amount, or a hero-part icon. Init picks the layout; each setter turns its
 * own container on and the others off. Chest icons load asynchronously through ResourceStorage,
 * and the pending loader is disposed if it is replaced or the badge is destroyed. SetDone switches
 * the check marks for a finished quest.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DailyQuestRewardElement : MonoBehaviour
    {
        // элемент с иконкой и количеством ресурса - содержится в QuestReward
        [SerializeField] private GameObject _resourceRewardContainer;
        [SerializeField] private Image _resourceRewardImage;
        [SerializeField] private GameObject _resourceRewardCheck;
        [SerializeField] private SpritesMap _spriteMap;
        [SerializeField] private Text _resourceRewardCount;

        // элемент с иконкой - содержится в QuestReward
        [SerializeField] private GameObject _rewardImageContainer;
        [SerializeField] private GameObject _rewardImageCheck;
        
        [SerializeField] private GameObject _heroPartIconPrefab;
        [SerializeField] private GameObject _heroPartIconReward;
        [SerializeField] private Transform _heroPartIconContainer;
        [SerializeField] private GameObject _heroPartCheck;

        [SerializeField] private Image _rewardImage;
        /// <summary>
        /// Non-null only while a chest icon request is still waiting for its sprite.
        /// </summary>
        private IResource<Sprite> _rewardImageLoader;

        // элемент награды - содержится в QuestTakeReward, QuestShortReward, 
        // QuestDetailsWindow/RewardsPanel/QuestReward
        public void Init(ISharedLogic logic, string questId, DailyQuestState questState)
        {
            // Запрашиваем асинхронную загрузку ресурса иконки ресурса награды
            if (questState.reward.chest != null)
            {
                // награда - сундук
                SetRewardImage(logic.Defs.chests[questState.reward.chest].icon);
            }
            else if (questState.reward.resource != null)
            {
                // награда - ресурс
                SetResourceReward(questState.reward.resource.type, questState.reward.resource.amount);
            }
            else if (questState.reward.heroPart != null)
            {
                // награда - часть героя
                var hero = logic.Defs.heroes[questState.reward.heroPart.heroId];
                SetHeroPartReward(hero.smallIcon, questState.reward.heroPart.amount);
            }
            else
            {
                throw new Exception("Unknown reward type");
            }
        }

        /// <summary>
        /// Both the resource check and the image check must be assigned. Turning done on also hides
        /// the amount text.
        /// </summary>
        public void SetDone(bool done)
        {
            if (_resourceRewardCheck == null || _rewardImageCheck == null)
            {
                throw new Exception("Нельзя вызывать SetDone если не установлены элементы галочек");
            }

            _resourceRewardCheck.SetActive(done);
            _rewardImageCheck.SetActive(done);
            _heroPartCheck.SetActive(done);
            _resourceRewardCount.gameObject.SetActive(!done);
        }

        /// <summary>
        /// Any earlier request still in flight is disposed before a new one starts. The callback
        /// sets the sprite and only clears the field, without disposing the loader.
        /// </summary>
        private void SetRewardImage(string icon)
        {
            _heroPartIconReward.SetActive(false);
            _resourceRewardContainer.SetActive(false);
            _rewardImageContainer.SetActive(true);

            if (_rewardImageLoader != null)
            {
                _rewardImageLoader.Dispose();
            }
            _rewardImageLoader = ResourceStorage.Instance.Get<Sprite>(icon);
            _rewardImageLoader.GetAsset(sprite =>
            {
                _rewardImage.sprite = sprite;
                _rewardImageLoader = null;
            });
        }

        private void SetResourceReward(string resourceId, int amount)
        {
            _heroPartIconReward.SetActive(false);
            _resourceRewardContainer.SetActive(true);
            _rewardImageContainer.SetActive(false);
            
            // The sprite is looked up by resource id in the serialized map and then sized to its
            // native pixel size.
            _resourceRewardImage.sprite = _spriteMap.GetSprite(resourceId);
            _resourceRewardImage.SetNativeSize();
            _resourceRewardCount.text = Formatter.ClipThousands(amount, " ");
        }
        
        /// <summary>
        /// Sets the left padding of this object's HorizontalLayoutGroup to zero. Each call creates
        /// a new HeroPartIcon under _heroPartIconContainer.
        /// </summary>
        private void SetHeroPartReward(string icon, int amount)
        {
            GetComponent<HorizontalLayoutGroup>().padding.left = 0;
            _heroPartIconReward.SetActive(true);
            _resourceRewardContainer.SetActive(false);
            _rewardImageContainer.SetActive(false);
            
            var heroPartIcon = _heroPartIconPrefab.InstantiateInParent<HeroPartIcon>(_heroPartIconContainer, false);
            heroPartIcon.SetIcon(icon, amount);
        }

        /// <summary>
        /// Releases a chest icon request that has not finished yet, so the callback cannot set the
        /// sprite on a destroyed badge.
        /// </summary>
        private void OnDestroy()
        {
            if (_rewardImageLoader != null)
            {
                _rewardImageLoader.Dispose();
                _rewardImageLoader = null;
            }
        }
    }
}
