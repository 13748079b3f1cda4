using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    /// <summary>
    /// Preview in a clan war: an enemy clan member's base, or (without an enemy id) the enemy
    /// carrier. PreInit is called before the state changes; the screen shows with Reinit.
    /// </summary>
    public class ScreenClanPreview : ScreenPreview
    {
        private static string _enemyId;
        private static BackButtonType _backButtonType;

        public static void PreInit(string mapId, string enemyId, BackButtonType backButtonType)
        {
            _id = mapId;
            _enemyId = enemyId;
            _backButtonType = backButtonType;
        }

        public override void Reinit()
        {
            _lastScreenPrivewType = typeof(ScreenClanPreview);
            _homeButton.Init(_backButtonType);

            var owner = _logic.Data.owner;
            if (owner != null && owner.player != null)
            {
                Init(owner.player.name,
                    _logic.Queries.GetLevel(owner.player.exp.GetValueOrDefault(0)),
                    owner.player.rating.GetValueOrDefault(0),
                    null);
            }
            else
            {
                Init(null, null, null, null);
            }
        }

        protected override void OnAttackButtonClicked()
        {
            GameStateManager.StartClanBattle(_enemyId, _id);
        }
    }
}
