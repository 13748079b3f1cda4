/*
 * One row of the clan war members carousel. SetEnvironment supplies the viewing player's id and a
 * visit action. Init then fills the name, level, place and war statistics and decides whether the
 * row gets a tooltip with a visit button. Place is stored 0-based and shown 1-based.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Data;
using lanvetor.evtedor.clanData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class WarMemberElement : MonoBehaviour, ICarouselItem<WarMemberData>
    {
        [SerializeField] private Text _name;
        [SerializeField] private Text _level;
        [SerializeField] private Text _place;
        [SerializeField] private GameObject _placeBlock;
        [SerializeField] private Image _placeImage;
        [SerializeField] private PlacementChangeItem _placeChange;
        [SerializeField] private Text _attacksAvailable;
        [SerializeField] private Text _successDefenses;
        [SerializeField] private Text _failedDefenses;
        [SerializeField] private Text _damage;
        [SerializeField] private ButtonHelpTooltip _tooltip;
        private Action<string> _visitCallback;
        private string _observerId;

        public RectTransform Rect { get { return transform as RectTransform; } }
        public WarMemberData Data { get; private set; }

        public void SetEnvironment(string observerId, Action<string> visitCallback)
        {
            _observerId = observerId;
            _visitCallback = visitCallback;
        }

        public void Init(WarMemberData data)
        {
            Data = data;
            _name.text = data.PlayerData.Name;
            _level.text = data.PlayerData.Level.ToString();
            // Place 0 is shown as "1".
            _place.text = (data.Place + 1).ToString();
            _damage.text = data.Damage.ToString();
            _attacksAvailable.text = data.AttacksAvailable.ToString();
            _successDefenses.text = data.SuccessDefenses.ToString();
            _failedDefenses.text = data.FailedDefenses.ToString();
            CreateButtons();
        }
        
        /// <summary>
        /// The tooltip is enabled only when three things hold: the row is not the viewer's own, a
        /// visit callback exists, and the player has a MapId. Otherwise the tooltip is disabled and
        /// no handler is added.
        /// </summary>
        private void CreateButtons()
        {
            if(_observerId != Data.PlayerData.UserId)
            {
                var tooltipButtons = new List<ButtonCallbackEntry>();
                if (_visitCallback != null && !string.IsNullOrEmpty(Data.PlayerData.MapId))
                {
                    tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_visit"), OnVisit));
                }
                if (tooltipButtons.Count > 0)
                {
                    // The handler reads Data when the tooltip is created, not when the handler is
                    // added, so it uses whatever member is bound at that moment.
                    _tooltip.OnTooltipCreated += (tooltip) =>
                    {
                        tooltip.GetTooltipBehaviour<ClanMemberTooltip>().Init(Data.PlayerData.Name, null, tooltipButtons);
                    };
                    _tooltip.enabled = true;
                    return;
                }
            }
            _tooltip.enabled = false;
        }
        
        /// <summary>
        /// Closes the tooltip before calling the callback, and sends the MapId of the member bound
        /// right now.
        /// </summary>
        private void OnVisit()
        {
            _tooltip.Close();
            if (_visitCallback != null)
            {
                _visitCallback(Data.PlayerData.MapId);
            }
        }
        
        private void OnDestroy()
        {
            _visitCallback = null;
        }

        public void Clear()
        {
        }

        public void Destroy()
        {
        }
    }
}
