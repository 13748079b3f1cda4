/*
 * Tooltip for a chosen daily quest row, with a long description, a "go to" button and a replace
 * button. Init stores the services once; Show fills the tooltip from a DailyQuestElement, places
 * it at the row's left edge and chooses a go-to action from the quest's condition. While enabled,
 * it listens to the player's next replace time to decide whether the replace button is visible.
 * GotoClick closes the main screen's info panels and runs the stored action; ReplaceClick logs a
 * stats event and issues the replace command.
 */
using System;
using Elravan.Gui;
using Evtedor.Common;
using Elravan.Locale;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class DailyQuestTooltip : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private GameObject _gotoButton;
        [SerializeField] private GameObject _replaceButton;

        public string QuestId { get; private set; }

        private ISharedLogic _logic;
        private Action _gotoAction;
        private GuiManager _guiManager;
        private DataCenter _dataCenter;

        /// <summary>
        /// Only the first call takes effect, because later calls return once _logic is set.
        /// </summary>
        public void Init(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager)
        {
            if (_logic != null)
            {
                return;
            }
            
            _dataCenter = dataCenter;
            _logic = logic;
            _guiManager = guiManager;
        }

        /// <summary>
        /// Does nothing until Init has run, so a tooltip enabled before Init gets no subscription
        /// until it is enabled again. The current value is applied before subscribing, so the
        /// button is correct right away.
        /// </summary>
        private void OnEnable()
        {
            if (_logic == null)
            {
                return;
            }
            
            OnNextDailyQuestReplaceTimeChanged(_logic.Data.self.nextDailyQuestReplaceTime);
            _logic.Data.self.nextDailyQuestReplaceTimeChanged += OnNextDailyQuestReplaceTimeChanged;
        }

        private void OnDisable()
        {
            if (_logic == null)
            {
                return;
            }
            
            _logic.Data.self.nextDailyQuestReplaceTimeChanged -= OnNextDailyQuestReplaceTimeChanged;
        }

        /// <summary>
        /// Activates the tooltip, then moves it to the world point at the row's left edge
        /// (rect.xMin) with local y of zero.
        /// </summary>
        public void Show(DailyQuestElement elem)
        {
            QuestId = elem.QuestId;
            var def = _logic.Defs.dailyQuests[elem.QuestId];
            if (def.longDesc == null)
            {
                _text.gameObject.SetActive(false);
            }
            else
            {
                _text.gameObject.SetActive(true);
                _text.text = def.longDesc.TryGet();
            }
            InitGoto(elem.QuestId);
            
            gameObject.SetActive(true);
            transform.position = elem.transform.TransformPoint(new Vector3(((RectTransform) elem.transform).rect.xMin, 0));
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Conditions are checked in a fixed order and the first match wins. Rating or resource
        /// capture goes to any foreign cell. Cell capture filters by whether a player base is in
        /// the cell. With no match, _gotoAction stays null and the go-to button is hidden.
        /// </summary>
        private void InitGoto(string questId)
        {
            _gotoAction = null;
            var condition = _logic.Defs.dailyQuests[questId].condition;
            if (condition.gainRating.HasValue || condition.captureResource != null)
            {
                _gotoAction = GotoEnemyBase;
            }
            else if (condition.captureCell != null)
            {
                _gotoAction = () => GotoEnemyBase(condition.captureCell.player);
            }
            else if (condition.collectResource != null)
            {
                _gotoAction = () => GotoCollect(condition.collectResource);
            }
            else if (condition.boostHero.HasValue)
            {
                _gotoAction = GotoBoostHero;
            }
            else if (condition.openChest.HasValue)
            {
                _gotoAction = GotoChest;
            }
            else
            {
                Debug.LogWarning("Unknown quest condition for GOTO");
            }

            _gotoButton.SetActive(_gotoAction != null);
        }

        private void GotoChest()
        {
            // Opens the premium market screen in DisplayMode.Hide with the arguments "chest", true
            // and false.
            _guiManager.TryGetOrCreate<ScreenMarket>(DisplayMode.Hide, true).Init(
                MarketType.Premium, "chest", true, false);
        }

        private void GotoBoostHero()
        {
            // TryCreate may return null, and then nothing opens.
            var dialog = BoostHeroDialog.TryCreate(_dataCenter, _guiManager, DisplayMode.Normal);
            if (dialog != null)
            {
                dialog.Init(null);
            }
        }
        
        /// <summary>
        /// Returns home first when not on a location. The generator type is the resource id plus
        /// "Generator", so "wood" gives "woodGenerator". The first map item with that def type gets
        /// the camera, using its map x and y as world x and z, and is selected.
        /// </summary>
        private void GotoCollect(string resourceId)
        {
            if (!GameStateManager.GameState.IsLocation)
            {
                GameStateManager.ReturnHome();
            }

            var generatorType = resourceId + "Generator";
            foreach (var kv in _logic.Data.map.items)
            {
                var defId = kv.Value.defId;
                var type = _logic.Defs.mapItems[defId].type;
                if (type != generatorType)
                {
                    continue;
                }

                var objId = kv.Key;
                var view = _dataCenter.MapView.GetMapItemView(objId);
                CameraManager.Instance.SetLookPoint(new Vector3(kv.Value.coords.x, 0, kv.Value.coords.y));
                view.SetSelected();
                break;
            }
        }

        /// <summary>
        /// A null isPlayerBase accepts any cell that is not owned. With true, only cells with a
        /// player base (non-null PlayerMapId) count; with false, only cells without one. Cells with
        /// no view are skipped, and the first match gets the camera and selection.
        /// </summary>
        private void GotoEnemyBase(bool? isPlayerBase)
        {
            if (!GameStateManager.GameState.IsGlobalMap)
            {
                GameStateManager.OpenGlobalMap();
            }

            foreach (var pair in _dataCenter.GlobalMapModel.GetOpenCells())
            {
                var cellInfo = pair;
                if(cellInfo.IsOwn)
                {
                    continue;
                }
                
                if (isPlayerBase != null)
                {
                    var isPlayer = isPlayerBase == true;
                    var isPlayerBaseInCell = cellInfo.PlayerMapId != null;
                    if (isPlayer != isPlayerBaseInCell)
                    {
                        continue;
                    }
                }
                
                var view = _dataCenter.GlobalMapView.GetItem(cellInfo.CellId);
                if(view == null)
                {
                    continue;
                }

                CameraManager.Instance.SetLookPoint(view.transform.position);
                view.SetSelected();
                break;
            }
        }

        private void GotoEnemyBase()
        {
            GotoEnemyBase(null);
        }

        /// <summary>
        /// A null value counts as zero, which shows the button whenever the time is not negative.
        /// With time 1000 and a replace time of 1200, the button stays hidden.
        /// </summary>
        private void OnNextDailyQuestReplaceTimeChanged(double? value)
        {
            _replaceButton.SetActive(_logic.TimeProvider.GetTime() >= (value ?? 0));
        }

        /// <summary>
        /// Info panels are closed only when a ScreenMain exists, and the go-to action runs after
        /// that.
        /// </summary>
        public void GotoClick()
        {
            _guiManager.TryGet<ScreenMain>(mainScreen =>
            {
                mainScreen.CloseInfoPanels();
            });

            _gotoAction();
        }

        public void ReplaceClick()
        {
            // The stats event is filled with quest data before the replace command runs and is
            // sent only after the command.
            var replaceEvent = Mellano.MellanoStats.CreateEvent<Mellano.Events.TaskSkippedEvent>(false);
            _dataCenter.DailyQuests.SetTaskEventData(QuestId, replaceEvent);
            _logic.Commands.ReplaceDailyQuest(QuestId);
            Mellano.MellanoStats.SendEvent(replaceEvent, null);
        }
    }
}
