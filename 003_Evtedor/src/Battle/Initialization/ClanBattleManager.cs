/*
 * Runs clan-war battles on top of the shared BattleManager loading flow, either against the enemy
 * clan's carrier or against one enemy clan member's map. Each entry point first refuses the attack
 * when the war is in its final stage and the attack window has closed, and then asks the server to
 * start the battle. The clan-member path must switch rooms to the target map before it sends the
 * attack command. The start handlers unserialize the returned defs and state, start the loading
 * queue, take a snapshot of the player's war figures and send a Mellano start event. At battle end
 * the snapshot is compared with the current war data to fill the result dialog and a won or lost
 * event. Server errors are mapped to message keys, and closing the error dialog returns to the
 * clan global map.
 */
using System;
using System.Linq;
using haxe;
using Elravan.Server;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using ScreenPreview = Evtedor.Gui.Controllers.PreviewScreens.ScreenPreview;
using Evtedor.Models;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using evtedor.battle;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.clanData;
using Elravan.SharedLogic;
using UnityEngine;
using Evtedor.Initialization;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
using Evtedor.Views;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Snapshot of the player's war figures, taken at battle start and rebuilt at battle end, so
    /// the dialog and events can show what changed.
    /// </summary>
    public class ClanBattleData
    {
        public ClanBattleData()
        {
            
        }

        public int WarDamage { get; set; }

        public int Points { get; set; }

        public float Multiplier { get; set; }

        public float CarrierHqHealth { get; set; }
    }

    class ClanBattleManager : BattleManager
    {
        /// <summary>
        /// Set when the attacked carrier belongs to the player's own clan; it makes the end dialog
        /// use an all-default ClanBattleData instead of war figures.
        /// </summary>
        private bool TEST_TEST_TEST_ATTACK_OWN_CARRIER_PLS_REMOVE_ME;

        /// <summary>
        /// Baseline captured when the server confirms the battle start; InitBattleEndDialog
        /// subtracts its Points from the end values.
        /// </summary>
        private ClanBattleData _initialClanBattleData;

        /// <summary>
        /// Holds the target member id; it is non-null only on the clan-member path, which is how
        /// InitBattleEndDialog tells the two battle kinds apart.
        /// </summary>
        private string _clanMemberId;

        /// <summary>
        /// The player's squads keyed by slot number; FillSquadsData reports them in ascending key
        /// order.
        /// </summary>
        private Dictionary<int, SquadModel> _currentSquads;

        public ClanBattleManager(ProcessingQueue processingQueue, ISharedLogic logic, Gui.GuiManager guiManager,
            DataCenter dataCenter)
            : base(processingQueue, logic, guiManager, dataCenter)
        {
        }

        /// <summary>
        /// Entry point for a carrier attack. It shows the loading screen, disposes the current map
        /// and location objects, and sets SendEndBattleBatch as the end handler before sending the
        /// attack command; OnCarrierBattleStarted continues once the server replies.
        /// </summary>
        public void InitEnemyCarrier()
        {
            InvokeBattleStartedEvent();

            _screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.Show<ScreenLoading>();
            _dataCenter.MapModel.Dispose();
            _dataCenter.MapView.Dispose();
            _dataCenter.LocationView.Dispose();

            _battleEndHandler = SendEndBattleBatch;

            _currentSquads = _dataCenter.ClanManager.GetCurrentSquads();

            // This check runs after the map has already been disposed; on refusal, the HandleError
            // dialog leads back to the clan global map.
            if (CheckIfTooLateToAttack())
            {
                HandleError("TooLateToAttack");
                return;
            }
            
            var task = _logic.ServerCommands.AttackEnemyCarrier();
            // Server errors go to ClanErrorHandler, which turns the error message into a dialog
            // text key.
            task.ErrorUnique = ClanErrorHandler;
            task.Complete += OnCarrierBattleStarted;
        }

        /// <summary>
        /// Entry point for attacking one clan member. The target's map must first be loaded through
        /// a room switch, so the attack command is sent from OnClanMemberSwitchComplete rather than
        /// from here.
        /// </summary>
        public void InitClanMember(string enemyId, string mapId)
        {
            _mapId = mapId;
            _clanMemberId = enemyId;
            BeforeSwitchingToMap();

            if (CheckIfTooLateToAttack())
            {
                HandleError("TooLateToAttack");
                return;
            }

            // Subscribed before SendSwitch so the completion is not missed; the handler
            // unsubscribes itself.
            _processingQueue.SwitchRoomTaskComplete += OnClanMemberSwitchComplete;
            _processingQueue.SendSwitch(mapId, false);
        }

        /// <summary>
        /// Returns true only in the final war stage once server time reaches stageEndTime minus
        /// attackDisabledTime; for example, with the stage ending at 1000 and a disabled time of
        /// 60, any time from 940 on is refused. Any earlier stage always returns false.
        /// </summary>
        private bool CheckIfTooLateToAttack()
        {
            if (_logic.Clan.war.stage != ClanManager.WAR_STAGES[ClanManager.WAR_STAGES.Count - 1])
            {
                return false;
            }
            // считаем что если война находится на последней стадии, то возможно велика вероятность использования хака
            // поэтому проверяем, можно ли еще атаковать бомбардировщики
            var attackLimitDuration = _logic.Defs.clan.war.attackDisabledTime;
            var attackLimitTime = _logic.Clan.war.stageEndTime - attackLimitDuration;
            var serverTime = _logic.TimeProvider.GetTime();
            return serverTime >= attackLimitTime;
        }

        private void OnClanMemberSwitchComplete(IProcessingTask processingTask)
        {
            // Unsubscribes first so that later room switches do not run this handler again.
            _processingQueue.SwitchRoomTaskComplete -= OnClanMemberSwitchComplete;
            // Replaces the logic state with the switched room's state, taken from the response's
            // "state" entry and serialized back to JSON.
            _logic.SwitchToOther(JsonFx.Json.JsonWriter.Serialize(((Dictionary<string, object>)processingTask.Response)["state"]));
            GameStateManager.UseServices(processingTask);

            // Read after the room switch and before the attack command.
            _currentSquads = _dataCenter.ClanManager.GetCurrentSquads();

            var task = _logic.ServerCommands.AttackEnemyClanMember(_clanMemberId);
            task.ErrorUnique = ClanErrorHandler;
            task.Complete += OnClanMemberBattleStarted;
        }

        /// <summary>
        /// Runs once the server accepts the member attack. It unserializes the battle's defs and
        /// state to start the loading queue, takes the war-figure snapshot, and sends the start
        /// event with base level, defence value, war day and squads.
        /// </summary>
        private void OnClanMemberBattleStarted(IProcessingTask task)
        {
            var battleData = _logic.Data.self.currentBattle.clanMember;
            // The serialized forms are kept as well; the unserialized objects go to the queue.
            _serializedDefs = battleData.defs;
            _serializedState = battleData.state;

            var defs = (evtedor.battle.Defs)Unserializer.run(battleData.defs);
            var initState = (InitState)Unserializer.run(battleData.state);
            StartQueue(new ClanBattleDataProvider(defs, initState));

            var userId = _logic.Data.self.userId;
            // Baseline taken right after the attack starts; the end dialog and the end event
            // compare against it.
            _initialClanBattleData = new ClanBattleData
            {
                WarDamage = _logic.Clan.war.members[userId].warDamage,
                Points = _logic.Clan.war.members[userId].points,
                Multiplier = (float)_logic.Clan.war.multiplier,
                CarrierHqHealth = _logic.Clan.war.enemyCarrierHealth
            };

            var evt = MellanoStats.CreateEvent<BattleStartEvent>();
            evt.UniqueClanWarId = _logic.Clan.war.uniqueId;
            evt.DefenceUserId = battleData.enemyId;
            // Missing experience counts as 0 when the level is computed.
            evt.BaseLevel = _logic.Queries.GetLevel(_logic.Data.owner.player.exp ?? 0);

            _baseDefenceValue = CalcBaseDefence(initState);
            evt.BaseDefenseValue = _baseDefenceValue;

            _warDay = battleData.attackStage;
            evt.WarDay = _warDay;

            // army slots data
            FillSquadsData(evt);
            MellanoStats.SendEvent(evt);
        }

        /// <summary>
        /// Carrier counterpart of OnClanMemberBattleStarted. It closes any preview screen, starts
        /// the queue from the carrier's defs and state, and takes the war-figure snapshot unless
        /// the carrier belongs to the player's own clan.
        /// </summary>
        private void OnCarrierBattleStarted(IProcessingTask task)
        {
            _guiManager.TryGet<ScreenPreview>(screen => screen.Close());

            InvokeBattleStartedEvent();

            var battleData = _logic.Data.self.currentBattle.carrier;
            _serializedDefs = battleData.defs;
            _serializedState = battleData.state;

            var defs = (evtedor.battle.Defs)Unserializer.run(battleData.defs);
            var initState = (InitState)Unserializer.run(battleData.state);
            StartQueue(new ClanBattleDataProvider(defs, initState));

            // Attack own carrier
            var userId = _logic.Data.self.userId;
            // For the player's own-clan carrier, the flag is set and the baseline keeps all
            // default values, so the end dialog shows zeros.
            if (battleData.clanId == _logic.Data.self.clanId)
            {
                TEST_TEST_TEST_ATTACK_OWN_CARRIER_PLS_REMOVE_ME = true;
                _initialClanBattleData = new ClanBattleData();
            }
            else
            {
                _initialClanBattleData = new ClanBattleData
                {
                    WarDamage = _logic.Clan.war.members[userId].warDamage,
                    Points = _logic.Clan.war.members[userId].points,
                    Multiplier = (float)_logic.Clan.war.multiplier,
                    CarrierHqHealth = _logic.Clan.war.enemyCarrierHealth
                };
            }

            // mellano stats
            var evt = MellanoStats.CreateEvent<BattleStartEvent>();
            evt.UniqueClanWarId = _logic.Clan.war.uniqueId;
            evt.NavalId = _logic.Clan.war.enemyClanId;

            // Reads the level of the object at index 1 of the init state; it is kept so the end
            // event can report it as NavalHq.
            _navalHq = ((evtedor.battle.ObjectState)initState.objects[1]).level;
            evt.NavalHq = _navalHq;

            _warDay = battleData.attackStage;
            evt.WarDay = _warDay;
            
            // Reported one above the stored level, as hero levels are in FillSquadsData.
            evt.BaseLevel = battleData.level + 1;

            _baseDefenceValue = CalcBaseDefence(initState);
            evt.BaseDefenseValue = _baseDefenceValue; 

            // army slots data
            FillSquadsData(evt);
            MellanoStats.SendEvent(evt);
        }

        /// <summary>
        /// Sums defensePower over every object in the init state, looking each up by its def and
        /// level in the map item defs; a level without defensePower adds 0. For example, three
        /// objects with 50, 50 and 200 give 300.
        /// </summary>
        private int CalcBaseDefence(InitState state)
        {
            int defVal = 0;
            for (int i = 0; i < state.objects.length; i++)
            {
                var obj = (evtedor.battle.ObjectState)state.objects[i];
                defVal += _logic.Defs.mapItems[obj.def].levels[obj.level].defensePower ?? 0;
            }
            return defVal;
        }

        private int _baseDefenceValue;

        /// <summary>
        /// Set only on the carrier path and sent again in the end event.
        /// </summary>
        private int _navalHq;

        /// <summary>
        /// Set by both start handlers and repeated in the end event.
        /// </summary>
        private string _warDay;

        /// <summary>
        /// Copies up to four squads into the event's Hero1 to Hero4 fields, with the smallest slot
        /// key filling Hero1; squads beyond the fourth are not reported. It returns without
        /// touching the event when there is no clan data.
        /// </summary>
        private void FillSquadsData(ISquadsDataProvider evt)
        {
            if (_logic == null || _logic.Clan == null)
            {
                return;
            }

            var squads = _currentSquads;
            var squadKeys = squads.Keys.ToList();
            // Sorting keeps the order independent of dictionary order; keys 5, 2 and 9 fill Hero1,
            // Hero2 and Hero3 from keys 2, 5 and 9.
            squadKeys.Sort();

            // Energy is sent only when a battle State instance exists.
            if (State.instance != null)
            {
                evt.ManaAmt = State.instance.getEnergy();
            }

            if (squadKeys.Count > 0)
            {
                var slot = squads[squadKeys[0]];
                evt.Hero1 = slot.heroId;
                // Hero level and fusion are filled only for slots that have a hero; a slot without
                // a hero still reports its army and count.
                if (!string.IsNullOrEmpty(evt.Hero1))
                {
                    var hero = _logic.Data.self.heroes[slot.heroId];
                    evt.Hero1Level = hero.level + 1;
                    evt.Hero1Fusion = hero.fusionCounter ?? 0;
                }
                evt.Hero1Army = slot.defId;
                evt.Hero1Amt = slot.count;
                // A unit the player does not own reports upgrade 0 instead of failing the lookup.
                evt.Hero1ArmyUpgrade = !_logic.Data.self.units.ContainsKey(slot.defId) ? 0 : _logic.Data.self.units[slot.defId].level;
            }

            if (squadKeys.Count > 1)
            {
                var slot = squads[squadKeys[1]];
                evt.Hero2 = slot.heroId;
                if (!string.IsNullOrEmpty(evt.Hero2))
                {
                    var hero = _logic.Data.self.heroes[slot.heroId];
                    evt.Hero2Level = hero.level + 1;
                    evt.Hero2Fusion = hero.fusionCounter ?? 0;
                }
                evt.Hero2Army = slot.defId;
                evt.Hero2Amt = slot.count;
                evt.Hero2ArmyUpgrade = !_logic.Data.self.units.ContainsKey(slot.defId) ? 0 : _logic.Data.self.units[slot.defId].level;
            }

            if (squadKeys.Count > 2)
            {
                var slot = squads[squadKeys[2]];
                evt.Hero3 = slot.heroId;
                if (!string.IsNullOrEmpty(evt.Hero3))
                {
                    var hero = _logic.Data.self.heroes[slot.heroId];
                    evt.Hero3Level = hero.level + 1;
                    evt.Hero3Fusion = hero.fusionCounter ?? 0;
                }
                evt.Hero3Army = slot.defId;
                evt.Hero3Amt = slot.count;
                evt.Hero3ArmyUpgrade = !_logic.Data.self.units.ContainsKey(slot.defId) ? 0 : _logic.Data.self.units[slot.defId].level;
            }

            if (squadKeys.Count > 3)
            {
                var slot = squads[squadKeys[3]];
                evt.Hero4 = slot.heroId;
                if (!string.IsNullOrEmpty(evt.Hero4))
                {
                    var hero = _logic.Data.self.heroes[slot.heroId];
                    evt.Hero4Level = hero.level + 1;
                    evt.Hero4Fusion = hero.fusionCounter ?? 0;
                }
                evt.Hero4Army = slot.defId;
                evt.Hero4Amt = slot.count;
                evt.Hero4ArmyUpgrade = !_logic.Data.self.units.ContainsKey(slot.defId) ? 0 : _logic.Data.self.units[slot.defId].level;
            }
        }

        /// <summary>
        /// After the base loading finishes, a CarrierView on the location is marked as enemy only
        /// when the carrier's clan differs from the player's; the step is skipped when there is no
        /// CarrierView or no current carrier battle.
        /// </summary>
        protected override void OnQueueComplete(ILoadingTask task)
        {
            base.OnQueueComplete(task);

            var carrier = _location.GetComponent<CarrierView>();
            if (carrier != null && _logic.Data.self.currentBattle.carrier != null)
            {
                carrier.MarkAsEnemy(_logic.Data.self.currentBattle.carrier.clanId != _logic.Data.self.clanId);
            }
        }

        /// <summary>
        /// Builds the end-of-battle war figures, shows the clan result dialog and sends a won or
        /// lost event. With no clan data the start snapshot is reused. When only war data is
        /// missing, damage is estimated as start damage plus damageDealt/100 (for example, 40 +
        /// 2550/100 truncates to 65) and points stay at the start value.
        /// </summary>
        protected override void InitBattleEndDialog(Gui.Controllers.BattleEndDialog dialog, ProcessResult result)
        {
            var losses = GetLosses(result);
            var userId = _logic.Data.self.userId;
            ClanBattleData clanWarData;
            // A member id means a clan-member battle; otherwise the battle was against a carrier.
            if (_clanMemberId != null)
            {
                // On this path multiplier and carrier health are always copied from the start
                // snapshot, whereas the carrier branch reads them from the current war data.
                clanWarData = _logic.Clan == null
                    ? _initialClanBattleData
                    : new ClanBattleData
                    {
                        WarDamage = _logic.Clan.war == null
                                ? _initialClanBattleData.WarDamage + (int)(result.damageDealt / 100f)
                                : _logic.Clan.war.members[userId].warDamage,
                        Points = _logic.Clan.war == null
                                ? _initialClanBattleData.Points
                                : _logic.Clan.war.members[userId].points,
                        Multiplier = _initialClanBattleData.Multiplier,
                        CarrierHqHealth = _initialClanBattleData.CarrierHqHealth
                    };

                if (result.victory)
                {
                    dialog.InitClanVictory(losses, _currentSquads, _initialClanBattleData, clanWarData, false);
                }
                else
                {
                    dialog.InitClanDefeat(losses, _currentSquads, false);
                }
            }
            else
            {
                // Carrier battles always open the victory dialog with true as the last argument,
                // whatever result.victory holds; the own-carrier flag yields an all-default
                // result.
                clanWarData = _logic.Clan == null
                    ? _initialClanBattleData
                    : TEST_TEST_TEST_ATTACK_OWN_CARRIER_PLS_REMOVE_ME
                        ? new ClanBattleData()
                        : new ClanBattleData
                        {
                            WarDamage = _logic.Clan.war == null
                                    ? _initialClanBattleData.WarDamage + (int)(result.damageDealt / 100f)
                                    : _logic.Clan.war.members[userId].warDamage,
                            Points = _logic.Clan.war == null 
                                    ? _initialClanBattleData.Points 
                                    : _logic.Clan.war.members[userId].points,
                            Multiplier = _logic.Clan.war == null 
                                    ? _initialClanBattleData.Multiplier
                                    : (float)_logic.Clan.war.multiplier,
                            CarrierHqHealth = _logic.Clan.war == null 
                                    ? _initialClanBattleData.CarrierHqHealth
                                    : _logic.Clan.war.enemyCarrierHealth
                        };

                dialog.InitClanVictory(losses, _currentSquads, _initialClanBattleData, clanWarData, true);
            }

            // Without war data no event is sent, although the dialog has already been shown.
            if (_logic.Clan == null || _logic.Clan.war == null)
            {
                return;
            }

            // mellano
            IClanBattleEvent evt;
            if (result.victory)
            {
                evt = MellanoStats.CreateEvent<BattleWonEvent>();
            }
            else
            {
                evt = MellanoStats.CreateEvent<BattleLoseEvent>();
            }
            evt.UniqueClanWarId = _logic.Clan.war.uniqueId;
            // Carrier battles report the enemy clan and the HQ level; member battles report the
            // defender's id.
            if (_clanMemberId == null)
            {
                evt.NavalId = _logic.Clan.war.enemyClanId;
                evt.NavalHq = _navalHq;
            }
            else
            {
                evt.DefenceUserId = _clanMemberId;
            }
            evt.WarDay = _warDay;
            // Points gained in this battle: for example, 120 at the end minus 100 at the start
            // gives 20.
            evt.WarPoints = clanWarData.Points - _initialClanBattleData.Points;
            // Carrier health is taken as out of 10000, so 7500 remaining gives a progress of 0.25.
            evt.DestroyProgress = (10000 - clanWarData.CarrierHqHealth) / 10000f;
            // The same event object is cast to the skill-data and request types for the filler and
            // the sender.
            FillSkillData(evt as IBattleSkillData);
            FillSquadsData(evt);
            MellanoStats.SendEvent(evt as TrackEventRequest);
        }

        private void ClanErrorHandler(IProcessingTask task)
        {
            HandleError(task.Result.Message);
        }

        /// <summary>
        /// Maps the known error codes to message keys, and any other code to the generic key. It
        /// closes all dialogs and shows the message; once the message is closed, it removes any
        /// loading screen and opens the clan global map.
        /// </summary>
        private void HandleError(string error)
        {
            string errorMessage;
            switch (error)
            {
                case "EnemyClanBaseLocked":
                    errorMessage = "enemy_clan_base_is_under_attack";
                    break;
                case "TooLateToAttack":
                    errorMessage = "cant_attack_too_late";
                    break;
                default:
                    errorMessage = "clan_unknown_logic_error";
                    break;
            }
            _guiManager.CloseAllDialogs();
            var dialog = ShowErrorMessage(errorMessage);
            dialog.OnCloseCallback += () =>
            {
                _screenLoading = _guiManager.TryGet<ScreenLoading>();
                if (_screenLoading != null)
                {
                    _guiManager.Close(_screenLoading);
                }
                _screenLoading = null;
                GameStateManager.OpenClanGlobalMap();
            };
        }
    }
}
