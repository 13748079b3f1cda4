/*
 * Shows a hero-parts reward with the HeroPartsEffect prefab. Init stores the result, sends the
 * reveal stats and then starts the effect through the base class. Once the chest controller
 * exists, OnControllerInited gives it the modal's callbacks, has HeroPartEffectTools fill in the
 * parts and plays the chest-opening sound. Because that callback reads _heroParts, the public Init
 * must be called before the effect starts.
 */
using Elravan.Audio;
using Evtedor.Gui;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Fx.Chest
{
    /// <summary>
    /// Shows hero parts the player got (a daily quest, a battle's reward) in the effect modal.
    /// </summary>
    public class AddHeroPartsManager : UiEffectManager<ChestController>
    {
        private const string EffectPrefab = "HeroPartsEffect";

        private readonly ISharedLogic _logic;
        private readonly DataCenter _dataCenter;
        private AddHeroPartsClientResult _heroParts;

        public AddHeroPartsManager(ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter) : base(guiManager)
        {
            _logic = logic;
            _dataCenter = dataCenter;
        }

        public void Init(AddHeroPartsClientResult heroParts, string sourceId)
        {
            _heroParts = heroParts;
            // Stats go out before the effect starts, so they are sent even if the effect never
            // shows.
            HeroPartEffectTools.SendStats(heroParts, _logic, sourceId);
            Init(EffectPrefab);
        }

        protected override void OnControllerInited(ChestController controller)
        {
            controller.Init(_logic, _dataCenter, 0f, _modal.SetText, _modal.SetHeroName, _modal.ShowShareButtons, SetModalClickClose);
            HeroPartEffectTools.InitChestController(_heroParts, controller);
            AudioSystem.Instance.PlaySound("sound_open_chest");
        }
    }
}
