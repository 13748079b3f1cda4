/*
 * Connects a Haxe-based game logic context to the Unity client. Local commands go through Execute,
 * and server commands become queued tasks through ServerExecute. State changes from the context
 * are dispatched into the data tree, and client events tagged by the context are turned into typed
 * C# events. The current clan is held here and updated from versioned change batches. Two tick
 * schedulers are paused and resumed around room switches and server commands. A room switch
 * disables commands until it completes, and map ticks stay paused until SwitchToSelf or a later
 * server command resumes them.
 */
using System;
using System.Collections.Generic;
using lanvetor;
using UnityEngine;
using Elravan.Common;
using Elravan.Server;
using Elravan.SharedLogic;
using Evtedor.Mellano;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.clanData;

namespace Evtedor.SharedLogic
{
    internal class NativeSharedLogic : NativeSharedLogicBase<evtedor.Context,
        GameCommandAPI, QueryAPI, DefData, lanvetor.evtedor.gameData.GameData>, ISharedLogic
    {

        /// <summary>
        /// True from the start of a room switch until it completes; Execute refuses every command
        /// while it is set.
        /// </summary>
        private bool _disabled;

        /// <summary>
        /// Raised from AfterExecute, which the base class calls around command execution.
        /// </summary>
        public event Action CommandExecuted;
        public event Action<ClanData> ClanChanged;
        /// <summary>
        /// Raised once per server command, as soon as its task is created in ServerExecute;
        /// Complete and Error come later from the task's own callbacks.
        /// </summary>
        public event Action<ServerCommandTask> ClanCommandExecute;
        public event Action<ServerCommandTask> ClanCommandComplete;
        public event Action<ServerCommandTask> ClanCommandError;
        /// <summary>
        /// Receives the clan that was held before removal, since Clan is already null when this
        /// fires, plus a flag and a string list taken from the event params.
        /// </summary>
        public event Action<ClanData, bool, string[]> ClanRemoved;
        public event Action<string> ClanCreateError;
        public event Action ClanRequestRejected;
        public event Action<int> ClanDonateLevelReached;
        public event Action<string> ClanJoined;
        public event Action<string, List<AddConsumablesResult>> OfferConsumablesAdded;
        public event Action<string, lanvetor.evtedor.gameData.OpenChestResult> OfferHeroAdded;
        public event Action<string, int, evtedor.ChestAddReason> ChestAdded;
        public event Action<string, int, int, int> OpponentChanged;

        public ServerCommandAPI<ServerCommandTask> ServerCommands { get; private set; }
        public ClanData Clan { get; private set; }

        public ITickScheduler GlobalTicks { get; private set; }
        public ITickScheduler MapTicks { get; private set; }

        public NativeSharedLogic(ProcessingQueue processingQueue) : base(processingQueue)
        {
            // Every server command from this API is handed to ServerExecute, so it runs as a
            // processing queue task rather than locally.
            ServerCommands = new ServerCommandAPI<ServerCommandTask>(ServerExecute);

            // Both schedulers live as components on one GameObject and share the same time
            // provider.
            var go = new GameObject("TickScheduler");
            GlobalTicks = go.AddComponent<TickScheduler>();
            GlobalTicks.Init(TimeProvider);

            MapTicks = go.AddComponent<TickScheduler>();
            MapTicks.Init(TimeProvider);
            // These subscriptions are removed in Dispose.
            _processingQueue.SwitchRoomTaskStarted += OnSwitchStarted;
            _processingQueue.SwitchRoomTaskComplete += OnSwitchComplete;
        }

        /// <summary>
        /// Map ticks are cleared as well as paused, so nothing scheduled for the old room runs
        /// after the switch.
        /// </summary>
        private void OnSwitchStarted(IProcessingTask processingTask)
        {
            MapTicks.Clear();
            MapTicks.Pause(true);
            GlobalTicks.Pause(true);

            _disabled = true;
        }

        /// <summary>
        /// Only global ticks resume here. Map ticks stay paused until SwitchToSelf or the end of a
        /// server command. Notifications are handed on after commands are enabled again.
        /// </summary>
        private void OnSwitchComplete(IProcessingTask processingTask)
        {
            _disabled = false;

            GlobalTicks.Pause(false);

            GameStateManager.UseNotifications(processingTask);
        }

        public override void UseServiceResult(string id)
        {
            Commands.UseServiceResult(id);
        }

        public override void StoreServices()
        {
            Commands.StoreServices();
        }

        protected override void DispatchChange(Stack<string> path, object value)
        {
            Data.Dispatch(path, value);
        }
        /// <summary>
        /// Read from the game state options. GetServerCommandParams adds one to it to number the
        /// next server command.
        /// </summary>
        protected override int LastCommandId
        {
            get { return Data.self.options.lastCommandId; }
        }

        /// <summary>
        /// While a room switch is in progress, the call is logged and null is returned instead of
        /// running the command, so callers must handle null.
        /// </summary>
        protected override object Execute(string name, haxe.root.Array args)
        {
            if (_disabled)
            {
                Debug.LogWarning(string.Format("Can't execute {0} with args {1}. Executing commands disabled", name, args));
                return null;
            }

            return base.Execute(name, args);
        }

        protected override void AfterExecute()
        {
            if (CommandExecuted != null)
            {
                CommandExecuted();
            }
        }

        /// <summary>
        /// The context sends an enum whose tag picks the case and whose params are positional. Most
        /// cases skip parsing when the event has no subscribers. ClanCreated and ClanRemoved always
        /// update Clan, whether or not anyone is listening.
        /// </summary>
        protected override void ProcessClientEvent(object data)
        {
            var evt = (haxe.lang.Enum)data;
            switch (evt.getTag())
            {
                case "OfferHeroAdded":
                    {
                        if (OfferHeroAdded != null)
                        {
                            var args = evt.getParams();
                            var openChestResult = new lanvetor.evtedor.gameData.OpenChestResult(args[1]);
                            OfferHeroAdded((string)args[0], openChestResult);
                        }
                        break;
                    }
                case "OfferConsumablesAdded":
                    {
                        if (OfferConsumablesAdded != null)
                        {
                            var args = evt.getParams();
                            var addResult = new List<AddConsumablesResult>();
                            // Each entry is read by field name. Counts arrive as doubles and are
                            // truncated to int, so 3.0 becomes 3.
                            var result = args[1] as haxe.root.Array;
                            for (var i = 0; i < result.length; i++)
                            {
                                addResult.Add(new AddConsumablesResult(
                                    (string)haxe.root.Reflect.field(result[i], "id"),
                                    (int)(double)haxe.root.Reflect.field(result[i], "count")
                                ));
                            }
                            OfferConsumablesAdded((string)args[0], addResult);
                        }
                        break;
                    }
                case "ChestAdded":
                    {
                        if (ChestAdded != null)
                        {
                            var args = evt.getParams();
                            // The boxed ints are unboxed through object. The third value is mapped
                            // onto ChestAddReason by its integer value.
                            ChestAdded((string)args[0], (int)(object)args[1], (evtedor.ChestAddReason)(int)(object)args[2]);
                        }
                        break;
                    }
                case "OpponentChanged":
                    {
                        if (OpponentChanged != null)
                        {
                            var args = evt.getParams();
                            OpponentChanged((string)args[0], (int)(object)args[1], (int)(object)args[2], (int)(object)args[3]);
                        }
                        break;
                    }

                // Clan is set before ClanJoined fires, so its handlers see the new Clan.id. The
                // second param decides whether the joined event is raised at all.
                case "ClanCreated":
                    {
                        var args = evt.getParams();
                        SetClanData(args[0]);
                        if (ClanJoined != null && (bool)args[1])
                        {
                            ClanJoined(Clan.id);
                        }
                        break;
                    }
                case "ClanRemoved":
                    {
                        // The old clan is captured before clearing. ClanChanged fires with null
                        // first, then ClanRemoved fires with the captured clan. A missing second
                        // param gives an empty array.
                        var clan = Clan;
                        SetClanData(null);
                        if (ClanRemoved != null)
                        {
                            var args = evt.getParams();
                            var params2 = args[1] as haxe.root.Array;
                            var params3 = new List<string>();
                            if (params2 != null)
                            {
                                for (var i = 0; i < params2.length; i++)
                                {
                                    params3.Add(params2[i].ToString());
                                }
                            }
                            ClanRemoved(clan, (bool)args[0], params3.ToArray());
                        }
                        break;
                    }
                case "ClanCreateError":
                    {
                        if (ClanCreateError != null)
                        {
                            var args = evt.getParams();
                            ClanCreateError((string)args[0]);
                        }
                        break;
                    }
                case "ClanRequestRejected":
                    {
                        if (ClanRequestRejected != null)
                        {
                            ClanRequestRejected();
                        }
                        break;
                    }
                case "ClanDonateLevelReached":
                    {
                        if (ClanDonateLevelReached != null)
                        {
                            var args = evt.getParams();
                            ClanDonateLevelReached((int)args[0]);
                        }
                        break;
                    }
                default:
                    {
                        // Unknown tags are only logged, and no event is raised.
                        Debug.LogWarning("Unknown client event " + evt);
                        break;
                    }
            }
        }

        protected override evtedor.Context InitContext()
        {
            return new evtedor.Context(Tracer.SafeLog);
        }

        protected override GameCommandAPI InitCommands()
        {
            return new GameCommandAPI(Execute, _processingQueue);
        }

        protected override QueryAPI InitQueries()
        {
            return new QueryAPI(new evtedor.Queries(_context));
        }

        /// <summary>
        /// The static factory tables are filled from the raw definitions before DefData wraps them.
        /// They are process-wide, so a later call overwrites them.
        /// </summary>
        protected override DefData InitDefs()
        {
            ChildClassFactory.defIdToData = haxe.root.Reflect.field(_defData, "_defIdToData");
            ChildClassFactory.typeToDef = haxe.root.Reflect.field(_defData, "_typeToDef");
            return new DefData(_defData);
        }

        protected override lanvetor.evtedor.gameData.GameData InitGameData(object stateData)
        {
            return new lanvetor.evtedor.gameData.GameData(stateData);
        }

        public evtedor.battle.skills.SkillDef GetBattleHeroSkillDef(string skillId) 
        {
            return _context.getBattleHeroSkillDef(skillId);
        }

        /// <summary>
        /// Map ticks resume here, but not in SwitchToOther, so map ticks keep running only while
        /// the player's own state is shown.
        /// </summary>
        public void SwitchToSelf(string stateJson)
        {
            MapTicks.Pause(false);
            var changes = _context.switchToSelf(haxe.Json.parse(stateJson));
            DispatchChanges(changes);
        }

        public void SwitchToOther(string stateJson)
        {
            var changes = _context.switchToOther(haxe.Json.parse(stateJson));
            DispatchChanges(changes);
        }

        /// <summary>
        /// Passing null clears the clan. ClanChanged is raised on every call, including when the
        /// clan is cleared.
        /// </summary>
        public void SetClanData(object clanData)
        {
            Clan = clanData == null ? null : new ClanData(clanData);
            if (ClanChanged != null)
            {
                ClanChanged(Clan);
            }
        }

        /// <summary>
        /// The args are serialized to JSON for the queue. GetServerCommandParams is passed as a
        /// callback that supplies the command id and time.
        /// </summary>
        private ServerCommandTask ServerExecute(string name, haxe.root.Array args)
        {
            var task = _processingQueue.SendServerCommand(GetServerCommandParams, name, haxe.Json.stringify(args, null, null));
            task.Started += OnServerExecuteStarted;
            task.Complete += OnServerExecuteComplete;
            task.Error += OnServerExecuteError;
            if (ClanCommandExecute != null)
            {
                ClanCommandExecute(task);
            }
            return task;
        }

        /// <summary>
        /// The id is one past the last id in the state, so a lastCommandId of 41 gives 42. The time
        /// comes from the shared time provider.
        /// </summary>
        private void GetServerCommandParams(out int commandId, out long commandTime)
        {
            commandId = LastCommandId + 1;
            commandTime = TimeProvider.GetTime();
        }

        /// <summary>
        /// Both schedulers are paused while the server command runs, so ticks cannot change state
        /// underneath it.
        /// </summary>
        private void OnServerExecuteStarted(IProcessingTask task)
        {
            GlobalTicks.Pause(true);
            MapTicks.Pause(true);
        }

        private void OnServerExecuteComplete(IProcessingTask task)
        {
            GlobalTicks.Pause(false);
            MapTicks.Pause(false);
            var cmdTask = task as ServerCommandTask;

            // compare clan data state version
            object clanStateVersionRaw;
            // A reload is demanded only when the response reports a clan version strictly greater
            // than the local one. For example, local 7 against server 8 triggers it, while 7
            // against 7 does not. The raw value is cast directly to int.
            if (Clan != null && task.Response.TryGetValue("clanStateVersion", out clanStateVersionRaw) && (int)clanStateVersionRaw > Clan.version)
            {
                GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ClanStateVersionError));
            }
            
            if (ClanCommandComplete != null)
            {
                ClanCommandComplete(cmdTask);
            }
        }

        /// <summary>
        /// Ticks resume just as on success. Clan changes carried by a failed response are still
        /// applied before ClanCommandError fires.
        /// </summary>
        private void OnServerExecuteError(IProcessingTask task)
        {
            GlobalTicks.Pause(false);
            MapTicks.Pause(false);
            var cmdTask = task as ServerCommandTask;

            // apply clan changes
            object clanChangesRaw;
            if (cmdTask.Response != null && cmdTask.Response.TryGetValue("clanChanges", out clanChangesRaw))
            {
                ApplyClanChanges(clanChangesRaw);
            }

            if (ClanCommandError != null)
            {
                ClanCommandError(cmdTask);
            }
        }

        public void ApplyChanges(object changes)
        {
            // The changes are serialized with JsonFx and parsed again with the Haxe JSON parser,
            // so the context receives a Haxe Array.
            var result = _context.applyChanges((haxe.root.Array)haxe.Json.parse(JsonFx.Json.JsonWriter.Serialize(changes)));
            DispatchChanges(result);
        }

        /// <summary>
        /// Holds one parsed batch: its version, its list of path/value changes, and the raw object,
        /// which is kept for the warning log.
        /// </summary>
        private class ClanChange
        {
            public int Version { get; set; }
            public haxe.root.Array Changes { get; set; }
            public object HxChange { get; set; }
        }

        /// <summary>
        /// Does nothing without a current clan. Batches are sorted by version, and each is applied
        /// only if its version equals Clan.version read at that moment. For example, with the clan
        /// at version 5 and batches 6 and 5, batch 5 is applied first; batch 6 applies only if
        /// Clan.version is 6 by then, otherwise it is logged and skipped.
        /// </summary>
        public void ApplyClanChanges(object clanChanges)
        {
            if (Clan == null)
            {
                return;
            }

            var array = (haxe.root.Array)haxe.Json.parse(JsonFx.Json.JsonWriter.Serialize(clanChanges));
            var clanChangesList = new List<ClanChange>();
            for (var i = 0; i < array.length; i++)
            {
                var change = array[i];
                clanChangesList.Add(new ClanChange { 
                    HxChange = change, 
                    Version = (int)haxe.root.Reflect.field(change, "version"),
                    Changes = (haxe.root.Array)haxe.root.Reflect.field(change, "changes"),
                });
            }

            // List.Sort is not stable, so batches that share a version keep no fixed order.
            clanChangesList.Sort((c1, c2) => c1.Version.CompareTo(c2.Version));

            foreach (var clanChange in clanChangesList)
            {
                if (Clan.version != clanChange.Version)
                {
                    Debug.LogWarning("Got clan change for wrong clan version. Clan.version=" + Clan.version + ", change=" + clanChange.HxChange);
                    continue;
                }

                for (var i = 0; i < clanChange.Changes.length; i++)
                {
                    var change = clanChange.Changes[i];
                    var path = (haxe.root.Array)haxe.root.Reflect.field(change, "path");
                    var value = haxe.root.Reflect.field(change, "value");
                    // The path is pushed from its last element to its first, so the first element
                    // ends up on top. For example, ["members","3","name"] pops "members" first.
                    var pathStack = new Stack<string>(path.length);
                    {
                        var j = path.length;
                        while (j-- > 0)
                        {
                            pathStack.Push((string)path[j]);
                        }
                    }
                    Clan.Dispatch(pathStack, value);
                }
            }
        }

        /// <summary>
        /// Delegates to the context to build battle definitions from the current defs.
        /// </summary>
        public evtedor.battle.Defs ConvertDefs()
        {
            return _context.convertDefs();
        }

        public evtedor.battle.InitState ConvertState()
        {
            return _context.convertState();
        }

        /// <summary>
        /// Unsubscribes from the room-switch events so the queue no longer calls into this
        /// instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            _processingQueue.SwitchRoomTaskStarted -= OnSwitchStarted;
            _processingQueue.SwitchRoomTaskComplete -= OnSwitchComplete;
        }
    }
}
