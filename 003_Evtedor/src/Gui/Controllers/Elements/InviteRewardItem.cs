/*
 * Shows one invite reward tier: its reward (a hero, an amount of real or a chest) and whether that
 * reward is locked, claimable or already claimed. Init reads the tier from the invites definitions
 * by index, sets the claim state from the player's invite data and fills the matching reward view.
 * ClaimClicked sends the claim command, opens the chest for chest rewards, and then rebuilds the
 * whole item through Init.
 */
using System.Collections.Generic;
using System.Linq;
using Evtedor.Gui;
using lanvetor.evtedor.defData;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Elravan.Locale;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class InviteRewardItem : MonoBehaviour
    {
        [SerializeField] private Image _back;
        [SerializeField] private Image _rarityIcon;
        [SerializeField] private Image _heroIcon;
        [SerializeField] private Image _itemIcon;
        [SerializeField] private Text _levelText;
        [SerializeField] private Text _itemText;
        [SerializeField] private HeroStarsProgressBar _stars;
        [SerializeField] private GameObject _heroReward;
        [SerializeField] private GameObject _otherReward;
        [SerializeField] private GameObject _claim;
        [SerializeField] private GameObject _claimed;

        [SerializeField] private SpritesMap _sprites;

        private GuiManager _guiManager;
        private ISharedLogic _logic;
        private DataCenter _dataCenter;

        /// <summary>
        /// Index into invites.byCount. The same index is looked up in the claimed-rewards list.
        /// </summary>
        private int _inviteRewardIdx;
        /// <summary>
        /// Set only for hero rewards; InfoClicked reads its id and boost.
        /// </summary>
        private HeroInviteRewardDef _hero;

        public void Init(ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter, int idx)
        {
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _inviteRewardIdx = idx;

            var invite = _logic.Defs.invites.byCount[_inviteRewardIdx];
            SetClaimStatus(invite);

            // Reward kinds are checked in this order, so a tier carrying several kinds is shown as
            // its hero first, then real, then chest.
            if (invite.reward.hero != null)
            {
                InitHero(invite.reward.hero);
            }
            else if (invite.reward.real != null)
            {
                InitReal((int)invite.reward.real);
            }
            else if (invite.reward.chest != null)
            {
                InitChest(invite.reward.chest);
            }
        }

        private void InitHero(HeroInviteRewardDef hero)
        {
            _hero = hero;

            _heroReward.SetActive(true);
            _otherReward.SetActive(false);

            var d = _logic.Defs.heroes[_hero.id];
            string rarity = d.rarity;
            _rarityIcon.sprite = _sprites.GetSprite(rarity);
            // Stars show the boost's fusion count out of the rarity's maximum; no boost means zero
            // stars.
            var star = (hero.boost == null) ? 0 : hero.boost.fusionCounter;
            _stars.Init(_logic.Defs.heroBoost[rarity].maxFusionCount, star, TextAnchor.MiddleCenter);

            // Boost levels are zero-based, so a boost at level 4 with 10 defined levels reads
            // 5/10, and no boost reads 1/10.
            _levelText.text = string.Format("{0}/{1}",
                                            hero.boost == null? 1 : hero.boost.level+1,
                                            _logic.Defs.heroBoost[rarity].levels.Length);

            // The icon loads through a callback, and the image stays hidden until the callback
            // delivers the sprite.
            _heroIcon.gameObject.SetActive(false);
            ResourceStorage.Instance.Get<Sprite>(d.icon).GetAsset(s => 
            {
                _heroIcon.gameObject.SetActive(true);
                _heroIcon.sprite = s;
            });
        }

        private void InitReal(int real)
        {
            _heroReward.SetActive(false);
            _otherReward.SetActive(true);

            var ls = new List<ProductValue>();
            foreach (var key in _logic.Defs.productValues.Keys)
            {
                ls.Add(_logic.Defs.productValues[key]);
            }
                
            // Product values are sorted by their real amount in ascending order, and the icon of
            // the largest amount not above the reward is kept. With amounts 100, 500 and 1200, a
            // reward of 600 uses the 500 icon, and a reward below 100 falls back to the smallest
            // entry's icon. Every product value is read for a real amount.
            ls.Sort((v1, v2) => v1.resources["real"].CompareTo(v2.resources["real"]));
                
            var icon = ls[0].icon;
            foreach (var val in ls)
            {
                if (real >= val.resources["real"])
                {
                    icon = val.icon;
                }
            }
            _itemIcon.sprite = ResourceStorage.Instance.Get<Sprite>(icon).Asset;
            _itemIcon.SetNativeSize();
            _itemText.resizeTextForBestFit = false;
            _itemText.fontSize = 32;
            _itemText.text = real.ToString();
        }

        private void InitChest(ChestInviteRewardDef chest)
        {
            _heroReward.SetActive(false);
            _otherReward.SetActive(true);

            var chestDef = _logic.Defs.chests[chest.id];

            _itemText.text = Locale.TryGet(chestDef.name);
            _itemIcon.sprite = ResourceStorage.Instance.Get<Sprite>(chestDef.icon).Asset;
        }

        private void SetClaimStatus(InviteCountDef def)
        {
            int userCount = _logic.Data.self.invites.users.Count;
            bool claimed = _logic.Data.self.invites.claimedRewards.Contains(_inviteRewardIdx);
            // Claimable means not yet claimed and at least userCount invited users; for example, a
            // tier needing 3 with 3 invited shows the claim marker. Only claimable chest or real
            // rewards get the orange background, while hero rewards keep the default one.
            bool claim = !claimed && (userCount >= def.userCount);
            _back.sprite = (def.reward.chest != null  || def.reward.real != null) && claim ? _sprites.GetSprite("orange_back") : _sprites.GetSprite("default_back");
            _claimed.SetActive(claimed);
            _claim.SetActive(claim);
        }

        public void InfoClicked()
        {
            var d = _guiManager.Show<InfoHeroDialog>();
            d.Init(_hero.id, _hero.boost);
        }

        public void ClaimClicked()
        {
            var reward = _logic.Defs.invites.byCount[_inviteRewardIdx].reward;
            if (reward.chest != null)
            {
                // For a chest, the claim is sent before the chest-opening task starts for that
                // chest's id.
                _logic.Commands.ClaimRegisterReward(_inviteRewardIdx);

                var task = new OpenChestTask(_logic, _guiManager, _dataCenter);
                task.InitOpenChest(reward.chest.id);
                task.Start();
            }
            else if (reward.hero != null || reward.real != null)
            {
                _logic.Commands.ClaimRegisterReward(_inviteRewardIdx);
            }

            // The item is then redrawn from the updated player data. Init runs SetClaimStatus
            // again and rebuilds the reward view.
            SetClaimStatus(_logic.Defs.invites.byCount[_inviteRewardIdx]);
            Init(_logic, _guiManager, _dataCenter, _inviteRewardIdx);
        }
    }

}
