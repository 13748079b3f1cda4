/*
 * Fills a small clan summary popup with localized captions and the level, member count and rating,
 * and stores an action for OnClicked to run. Each caption is its localized text followed by a
 * colon. Values are printed as plain integers with no digit grouping.
 */
using System;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class WarClanTooltip : MonoBehaviour
    {
        [SerializeField] private Text _levelLabel;
        [SerializeField] private Text _level;
        [SerializeField] private Text _membersLabel;
        [SerializeField] private Text _members;
        [SerializeField] private Text _ratingLabel;
        [SerializeField] private Text _rating;
        
        private Action _clickCallback;
         
        /// <summary>
        /// Calling this again replaces the values and the callback.
        /// </summary>
        public void Init(int level, int members, int rating, Action clickCallback)
        {
            _levelLabel.text = Locale.TryGet("clan_level") + ":";
            _membersLabel.text = Locale.TryGet("clan_members") + ":";
            _ratingLabel.text = Locale.TryGet("clan_rating") + ":";
            _level.text = level.ToString();
            _members.text = members.ToString();
            _rating.text = rating.ToString();

            _clickCallback = clickCallback;
        }
        
        public void OnClicked()
        {
            if (_clickCallback != null)
            {
                _clickCallback();
            }
        }

        /// <summary>
        /// Dropping the callback when the object is destroyed means a late click cannot reach the
        /// owner.
        /// </summary>
        private void OnDestroy()
        {
            _clickCallback = null;
        }
    }
}
