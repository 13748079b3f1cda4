/*
 * Preview screen for a global map cell shown before attacking it. Init stores the cell id and id,
 * points the back button at the global map, and hides the attack button behind an alert when a
 * city cell's attack restriction is not met. It then passes the cell's name, level, reward and,
 * for non-NPC cells, the player's rating to the base Init. The rating, reward and attack overrides
 * all work from the stored cell id.
 */
namespace Evtedor.Gui.Controllers.PreviewScreens
{
    using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;
    using Gui;
    using GlobalMap;
    using Models;
    using Elravan.Locale;
    using lanvetor.evtedor.defData;
    using UnityEngine;
    using UnityEngine.UI;

    public class ScreenCellPreview : ScreenPreview
    {
        [SerializeField] private Text _alertText;

        /// <summary>
        /// Static, so the last cell id is shared by every instance and is still there for Reinit.
        /// </summary>
        static private string _cellId;

        public override void Reinit()
        {
            this.Init(_cellId, _id);
        }

        public void Init(string cellId, string id)
        {
            _lastScreenPrivewType = typeof(ScreenCellPreview);
            _id = id;
            _cellId = cellId;

            _homeButton.Init(BackButtonType.GlobalMap);

            var cell = cellId == null ? null : _dataCenter.GlobalMapModel.GetOpenCell(cellId);
            // A null cellId gives a null cell and no def; the city def check only
            // applies to city cells.
            var def = cell == null ? null : cell.Def as GlobalMapCellCityDef;
            var attackRestrictionNotSatisfied = def != null && !_dataCenter.RestrictionManager.IsRestrictionSatisfied(def.attackRestriction);

            if (attackRestrictionNotSatisfied)
            {
                _alertText.gameObject.SetActive(true);
                // The alert is given the restriction's headquarterLevel plus one, e.g. 7 when the
                // restriction holds 6.
                _alertText.text = Locale.TryGet("city_capture_restriction_desc", def.attackRestriction.headquarterLevel + 1);
                _attackButton.gameObject.SetActive(false);
            }
            else
            {
                _alertText.gameObject.SetActive(false);
            }

            int? userRating = null;

            // Cells with an NPC map get no rating, so the base Init receives null for it.
            if (cell != null && cell.NpcMapId == null)
                userRating = _logic.Data.owner.player.rating;

            // With no cell the preview is built without its name, level and reward.
            Init(cell == null ? null : cell.Name, cell == null ? null : cell.Level, userRating, cell == null ? null : cell.Reward);
        }

        protected override int GetWinRating()
        {
            // The win rating and the reward below both come from shared logic queries on the
            // stored cell id.
            return _logic.Queries.GetWinRating(_cellId);
        }

        protected override PlayerResources GetTotalResources()
        {
            return PlayerResources.Create(_logic.Queries.CalculateCellRewardResourceWithBonus(_cellId));
        }

        protected override void OnAttackButtonClicked()
        {
            GameStateManager.StartCellBattle(_cellId, _id);
        }
    }
}
