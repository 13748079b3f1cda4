/*
 * Fills the popup for a clan member or a titled ship on the global map. Both public Init overloads
 * set the title and then call the private Init, which stores the button callbacks and checks
 * whether the member can still be attacked. A member whose win count has reached the length of the
 * win points table gets a "can't attack" message in place of the buttons, and the popup is
 * resized.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements.ClanShipPopup
{
    public class LightShipGlobalItemPopup : GlobalItemPopupBase
    {
        [SerializeField]
        private GameObject _buttonsContainer;

        [SerializeField]
        private Text _title;

        [SerializeField]
        private Text _cantAttackText;

        [SerializeField]
        private RectTransform _rect;

		[SerializeField]
		private Text _buttonText;

        private ClanInfoManager.ClanMemberInfo _member;

        public void Init(ClanInfoManager.ClanMemberInfo member, bool isEnemy, DataCenter dataCenter, Dictionary<Views.Behaviours.CanvasButtonType, UnityEngine.Events.UnityAction> entries)
        {
            _member = member;
            _title.text = _member.playerInfo.Name;
            // The shared Init runs after _member is set, because it reads it.
            Init(dataCenter, entries);

            if (isEnemy) 
            {
                _buttonText.text = Locale.TryGet("preview_base");
            }
            else
            {
                // An enemy always gets "preview_base"; an ally gets "go_home" if it is the local
                // player and "view_clan" otherwise.
                _buttonText.text = member.userId == dataCenter.PlayerModel.PlayerId ?
                    Locale.TryGet("go_home") :
                    Locale.TryGet("view_clan");
            }
        }

        /// <summary>
        /// _member is left unchanged; when it is null, the attack check in the shared Init is
        /// skipped.
        /// </summary>
        public void Init(string title, DataCenter dataCenter, Dictionary<Views.Behaviours.CanvasButtonType, UnityEngine.Events.UnityAction> entries)
        {
            _title.text = title;
            Init( dataCenter, entries);
        }

        private void Init(DataCenter dataCenter, Dictionary<Views.Behaviours.CanvasButtonType, UnityEngine.Events.UnityAction> entries)
        {
            _callbacks = entries;

            if (_member != null)
            {
                int? winsCount = _member.warMember.winsCount;
                // Example: a win points table of 3 entries and a wins count of 3 block attacks. A
                // null wins count never blocks.
                if (winsCount.HasValue && winsCount.Value >= dataCenter.Defs.clan.war.winPoints.Length)
                {
                    _cantAttackText.gameObject.SetActive(true);
                    _buttonsContainer.SetActive(false);
                    
                    // Without the buttons, the popup is set to a fixed 320 by 160 size.
                    _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 320);
                    _rect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 160);
                    return;
                }
            }
            
            // Any other case shows the buttons and hides the message, undoing a blocked state left
            // from an earlier call.
            _cantAttackText.gameObject.SetActive(false);
            _buttonsContainer.SetActive(true);
        }

        public void OnVisitClicked()
        {
            InvokeCallback(Views.Behaviours.CanvasButtonType.PreviewBase);
        }

    }
}
