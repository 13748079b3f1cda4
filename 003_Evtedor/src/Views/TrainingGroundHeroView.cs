/*
 * Shows the hero assigned to one training ground's squad, with its labels, action buttons and
 * death timer. Assigning HeroId tears down the previous hero, loads the new one through HeroLoader
 * and subscribes to its death-end-time and level changes. Those events, along with squad changes,
 * rebuild the labels and buttons. While the hero is dead, a coroutine refreshes the speed-up cost
 * on its button every second. SwitchState decides whether the boost button is grayed out and
 * caches the alert text shown instead of the boost dialog. Init must run before HeroId is set,
 * because the setter uses the data center and loader that Init assigns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Gui;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine;
using UnityEngine.Events;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.queries;

namespace Evtedor.Views
{
    internal class TrainingGroundHeroView : MapItemBase
    {
        [SerializeField] private LocationMapItemMenuManager _menuManager;
        [SerializeField] private Transform _heroContainer;
        [SerializeField] private Vector3 _bottomGuiAnchor;
        [SerializeField] private Vector3 _topGuiAnchor;

        private HeroLoader _heroLoader;
        private GuiManager _guiManager;
        private int _trainingGroundId;
        private TrainingGroundView _trainingGroundView;
        /// <summary>
        /// Set by SwitchState only when CanBoost fails. While it is non-null, the boost button
        /// shows this text as an alert instead of opening BoostHeroDialog.
        /// </summary>
        private string _heroMaxLevelReason;

        private HeroModel _hero;
        private Coroutine _heroDeathCoroutine;
        /// <summary>
        /// Set in OnApplicationQuit so that OnDestroy skips hero teardown during shutdown.
        /// </summary>
        private bool _quitting;

        public TrainingGroundHeroView()
        {
            
        }

        protected override MapItemMenuManager MenuManager
        {
            get { return _menuManager; }
        }

        /// <summary>
        /// Left empty because the menu manager is the serialized _menuManager, which Init sets up.
        /// </summary>
        protected override void CreateMenuManager()
        {
        }

        /// <summary>
        /// Left empty because SetupButtons builds this view's buttons and passes them straight to
        /// _menuManager.InitButtons.
        /// </summary>
        protected override void AddMenuButtons(Dictionary<CanvasButtonType, UnityAction> buttons)
        {
        }

        public void Init(int trainingGroundId, TrainingGroundView trainingGroundView, CommonMapItemSettings commonSettings, DataCenter dataCenter, GuiManager guiManager)
        {
            _moveable = false;
            _trainingGroundId = trainingGroundId;
            _trainingGroundView = trainingGroundView;
            _guiManager = guiManager;

            _dataCenter = dataCenter;
            // Removed again in OnDestroy.
            _dataCenter.SquadsModel.SquadChanged += OnSquadChanged;

            _heroLoader = new HeroLoader(dataCenter, _heroContainer, true);

            _menuManager.Init(commonSettings, DynamicCanvas.Instance, transform);
            _menuManager.SetTopGuiAnchor(_topGuiAnchor);
            _menuManager.SetBottomGuiAnchor(_bottomGuiAnchor);
            _menuManager.ShowMenu(IsThisSelected);
        }

        public string HeroId
        {
            get { return _hero == null ? null : _hero.Id; }
            set
            {
                // Reassigning the same non-empty id does nothing. A new id, or any value while no
                // hero is set, goes through the full teardown and reload.
                if (!string.IsNullOrEmpty(HeroId) && HeroId == value)
                {
                    return;
                }
                
                RemoveHero();

                _hero = _dataCenter.HeroesModel.GetHero(value);

                // When GetHero yields no hero, the view stays empty, and SetupButtons and
                // SetupLabels fall back to the no-hero layout.
                if (_hero != null)
                {
                    _heroLoader.LoadHero(_hero.Id);
                    UpdateDeathProgressBar(_hero);
                    // Both handlers are detached in RemoveHero before _hero is replaced.
                    _hero.Data.deathEndTimeChanged += OnHeroDeathEndTimeChanged;
                    _hero.Data.levelChanged += OnHeroLevelChanged;
                }

                SetupButtons(_hero);
                SetupLabels(_hero);
            }
        }

        /// <summary>
        /// With no hero, only the "choose_squad_hero" prompt is shown. Otherwise the view shows the
        /// name, the rarity and a level that is one-based for display: Data.level 0 is shown
        /// through "formated_level" as 1.
        /// </summary>
        private void SetupLabels(HeroModel hero)
        {
            if (hero == null)
            {
                _menuManager.SetupLabels(Locale.TryGet("choose_squad_hero"), null, null, null, null, null);
            } else
            {
                HeroSkillDef attackSkill;
                string activeSkillDescription = null;
                // The skill description label is filled only when the hero's skill def is found
                // and its type is "attack". In every other case it stays null.
                if (_dataCenter.Defs.heroSkills.TryGetValue(hero.Def.skillId, out attackSkill) && attackSkill.type == "attack")
                {
                    // show skill power in case of unit boost only if boosted unit exit in the squad
                    if (!(hero.BattleSkillDef is evtedor.battle.skills.UnitBoost) || 
                        attackSkill.effect.unitBoost.unitId == null || attackSkill.effect.unitBoost.unitId == _dataCenter.Data.self.squads[_trainingGroundId].units.defId)
                    {
                        activeSkillDescription = hero.GetSkillDescription(true);
                    }
                }
                
                _menuManager.SetupLabels(Locale.TryGet(hero.Def.name), hero.Def.rarity, Locale.TryGet("formated_level", hero.Data.level + 1),
                                         activeSkillDescription, null, null);
            }
        }

        /// <summary>
        /// Any running death ticker is stopped first, so at most one TickHeroDeath runs. A dead
        /// hero gets Info and SpeedUp plus a new ticker, a living hero gets Info and BoostHero, and
        /// ChangeHero is added even when there is no hero.
        /// </summary>
        private void SetupButtons(HeroModel hero)
        {
            if (_heroDeathCoroutine != null)
            {
                StopCoroutine(_heroDeathCoroutine);
                _heroDeathCoroutine = null;
            }

            var buttons = new Dictionary<CanvasButtonType, UnityAction>();

            if (hero != null)
            {
                buttons[CanvasButtonType.Info] = OnHeroInfoClick;

                if (hero.Dead)
                {
                    buttons[CanvasButtonType.SpeedUp] = OnHeroDeathSpeedup;
                    _heroDeathCoroutine = StartCoroutine(TickHeroDeath());
                } else
                {
                    buttons[CanvasButtonType.BoostHero] = OnBoostHeroClick;
                }
            }
           
            buttons[CanvasButtonType.ChangeHero] = OnChangeSquadHeroClick;

            _menuManager.InitButtons(buttons);
        }

        private void UpdateSpeedupCost()
        {
            // Only the "real" resource component of the speed-up cost is shown on the SpeedUp
            // button. This needs _hero to be non-null.
            int speedupCost = _hero.CalculateSpeedUpCost().GetResource("real");
            _menuManager.SetExtraButtonInfo(CanvasButtonType.SpeedUp, speedupCost.ToString());
        }

        /// <summary>
        /// Refreshes the speed-up cost every second while _hero stays dead. Once the loop exits, it
        /// clears its own handle so nothing later tries to stop a finished coroutine.
        /// </summary>
        private IEnumerator TickHeroDeath()
        {
            while (_hero.Dead)
            {
                UpdateSpeedupCost();
                yield return new WaitForSeconds(1);
            }
            _heroDeathCoroutine = null;
        }

        /// <summary>
        /// Only the labels depend on the level, so only they are rebuilt.
        /// </summary>
        private void OnHeroLevelChanged(int _)
        {
            SetupLabels(_hero);
        }

        /// <summary>
        /// SquadChanged fires for every squad, so other training grounds are ignored. The labels
        /// are rebuilt because the skill description depends on this squad's unit def.
        /// </summary>
        private void OnSquadChanged(int itemId, SquadModel squad)
        {
            if (itemId != _trainingGroundId)
            {
                return;
            }
            
            SetupLabels(_hero);
        }

        private void OnHeroDeathSpeedup()
        {
            GuiManagerTools.ShowHeroSpeedupDialog(_guiManager, _hero);
        }

        /// <summary>
        /// Relies on the reason cached by the last SwitchState. If TryCreate returns null, the
        /// click does nothing.
        /// </summary>
        private void OnBoostHeroClick()
        {
            if (_heroMaxLevelReason != null)
            {
                _guiManager.ShowAlert(_heroMaxLevelReason);
            } else
            {
                var dialog = BoostHeroDialog.TryCreate(_dataCenter, _guiManager);
                if (dialog != null)
                {
                    dialog.Init(_hero.Id);
                }
            }
        }

        private void OnHeroInfoClick()
        {
            // The info dialog receives the data of every hero in HeroesModel, not only this one.
            _guiManager.Show<InfoHeroDialog>().Init(_hero.Id,
                _dataCenter.HeroesModel.Heroes.Select(h => h.Value.Data),
                false);
        }

        private void OnChangeSquadHeroClick()
        {
            var selectScreen = _guiManager.Show<ScreenHeroSelect>(DisplayMode.Hide);
            // Opens hero selection in squad mode, targeting this training ground's id as the
            // squad.
            selectScreen.Init(new HeroActionData { Type = HeroActionType.Squad, SquadId = _trainingGroundId }, null, false);
        }

        /// <summary>
        /// Re-fetches the hero by id and then rebuilds the bar and the buttons. A revival therefore
        /// swaps SpeedUp for BoostHero and stops the ticker, while a new death starts it.
        /// </summary>
        private void OnHeroDeathEndTimeChanged(double? _)
        {
            HeroModel hero = _dataCenter.HeroesModel.GetHero(_hero.Id);
            UpdateDeathProgressBar(hero);
            SetupButtons(hero);
        }

        /// <summary>
        /// When the hero is alive, the bar is removed and the units menu visibility is re-applied
        /// from the parent training ground's selection state.
        /// </summary>
        private void UpdateDeathProgressBar(HeroModel hero)
        {
            if (hero.Dead)
            {
                AddDeathProgressBar(hero);
            } else
            {
                _menuManager.RemoveTimeProgressBar();
                _guiManager.TryGet<ScreenLocal>(screen => { screen.TrySetUnitsMenuVisible(_trainingGroundView.IsThisSelected); });
            }
        }

        private void AddDeathProgressBar(HeroModel hero)
        {
            int elapsedTime = hero.GetElapsedDeathTime();
            // The bar receives the full death duration and the time already elapsed, tagged
            // "hero".
            _menuManager.AddTimeProgressBar(hero.DeadDuration, elapsedTime, "hero");
        }

        /// <summary>
        /// Also works with no hero assigned, because event removal only runs when _hero is set.
        /// After it runs, the HeroId getter returns null.
        /// </summary>
        private void RemoveHero()
        {
            _heroLoader.RemoveHero();
            _menuManager.RemoveTimeProgressBar();
            if (_heroDeathCoroutine != null)
            {
                StopCoroutine(_heroDeathCoroutine);
                _heroDeathCoroutine = null;
            }
            if (_hero != null)
            {
                _hero.Data.deathEndTimeChanged -= OnHeroDeathEndTimeChanged;
                _hero.Data.levelChanged -= OnHeroLevelChanged;
                _hero = null;
            }
        }

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);
            _guiManager.TryGet<ScreenLocal>(screen => { screen.TrySetUnitsMenuVisible(IsThisSelected); });

            if (_hero != null)
            {
                _heroMaxLevelReason = null;
                // The flag passed to GrayOutButton is true when MercenaryCenterLevel is null or
                // negative: null becomes -1, which is below 0. It is also true when CanBoost
                // fails. Only that second case caches a reason, so a missing mercenary center
                // grays out the button without an alert text.
                bool enable = _dataCenter.PlayerModel.MercenaryCenterLevel.GetValueOrDefault(-1) < 0;
                ReturnType_getMaxHeroLevel maxHeroInfo;
                if (!enable && !_hero.CanBoost(out maxHeroInfo))
                {
                    _heroMaxLevelReason = BoostHeroDialog.GetMaxHeroLevelReason(maxHeroInfo);
                    enable = true;
                }
                _menuManager.GrayOutButton(CanvasButtonType.BoostHero, enable);
            }

            _menuManager.ShowMenu(IsThisSelected);
        }

        private void OnApplicationQuit()
        {
            // Unity calls this before objects are destroyed at shutdown, so the flag is already
            // set when OnDestroy runs.
            _quitting = true;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            _dataCenter.SquadsModel.SquadChanged -= OnSquadChanged;

            // During application quit, the loader, menu and hero events are left as they are.
            if (!_quitting)
            {
                RemoveHero();
            }
        }
    }
}
