using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    /// <summary>
    /// Preview of another player's base visited from the map: a visit, so it offers no attack.
    /// </summary>
    public class ScreenForeignPreview : ScreenPreview
    {
        /// <summary>
        /// Static so Reinit can restore the same back button after the screen is rebuilt.
        /// </summary>
        private static BackButtonType _backButtonType;

        public override void Reinit()
        {
            Init(_id, _backButtonType);
        }

        public void Init(string mapId, BackButtonType backButtonType)
        {
            _lastScreenPrivewType = typeof(ScreenForeignPreview);
            _id = mapId;
            _backButtonType = backButtonType;
            _homeButton.Init(backButtonType);
            _attackButton.gameObject.SetActive(false);

            var owner = _logic.Data.owner;
            Init(owner.player.name,
                _logic.Queries.GetLevel(owner.player.exp.GetValueOrDefault(0)),
                owner.player.rating.GetValueOrDefault(0),
                null);
        }

        /// <summary>The attack button is hidden on a visit.</summary>
        protected override void OnAttackButtonClicked()
        {
        }
    }
}
