using System;
using System.Collections.Generic;
using evtedor.battle;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// A replay as the client saves it (BattleManager.SaveReplay) and the server serves it: the
    /// simulation VERSION, then an object with the battle's defs, its init state, the batch of
    /// actions (name, x, y, arg, time) and, when known, the battle's duration in ms.
    /// </summary>
    public class HaxeSerializedLocalReplay : IReplayDataProvider
    {
        public enum DeserializeResult
        {
            Ok,
            OldReplay,
            NewReplay
        }

        /// <summary>
        /// Throws when the data isn't a replay of this simulation's version.
        /// </summary>
        public HaxeSerializedLocalReplay(string data)
        {
            int version = ReadVersion(data);
            if (version != State.VERSION)
            {
                throw new ArgumentException("Replay version " + version + ", expected " + State.VERSION);
            }

            // The object follows the version, which is written the same way every time.
            object replay = haxe.Unserializer.run(data.Substring(haxe.Serializer.run(version).Length));
            Defs = (Defs)haxe.root.Reflect.field(replay, "defs");
            InitState = (InitState)haxe.root.Reflect.field(replay, "state");
            BattleDuration = haxe.root.Reflect.hasField(replay, "duration")
                ? haxe.lang.Runtime.toInt(haxe.root.Reflect.field(replay, "duration"))
                : -1;

            ReplayActions = new List<ActionEntry>();
            var batch = (haxe.root.Array)haxe.root.Reflect.field(replay, "batch");
            for (int i = 0; batch != null && i < batch.length; i++)
            {
                object action = batch[i];
                ReplayActions.Add(new ActionEntry
                {
                    name = haxe.lang.Runtime.toString(haxe.root.Reflect.field(action, "name")),
                    posX = (float)haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(action, "x")),
                    posY = (float)haxe.lang.Runtime.toDouble(haxe.root.Reflect.field(action, "y")),
                    arg = haxe.lang.Runtime.toInt(haxe.root.Reflect.field(action, "arg")),
                    time = haxe.lang.Runtime.toInt(haxe.root.Reflect.field(action, "time"))
                });
            }
        }

        public Defs Defs { get; private set; }
        public InitState InitState { get; private set; }
        public List<ActionEntry> ReplayActions { get; private set; }

        /// <summary>
        /// When the battle was ended, in battle ms; -1 when it ran to its own end.
        /// </summary>
        public int BattleDuration { get; private set; }

        /// <summary>
        /// The replay, when it is of this version; an older or newer one gives no data provider.
        /// </summary>
        public static DeserializeResult Deserialize(string data, out IReplayDataProvider dataProvider)
        {
            dataProvider = null;
            int version = ReadVersion(data);
            if (version < State.VERSION)
            {
                return DeserializeResult.OldReplay;
            }
            if (version > State.VERSION)
            {
                return DeserializeResult.NewReplay;
            }
            dataProvider = new HaxeSerializedLocalReplay(data);
            return DeserializeResult.Ok;
        }

        private static int ReadVersion(string data)
        {
            return haxe.lang.Runtime.toInt(haxe.Unserializer.run(data));
        }
    }
}
