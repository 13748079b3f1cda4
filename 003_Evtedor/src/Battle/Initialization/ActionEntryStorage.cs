using System.Collections.Generic;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// The player's actions of one battle in the order they were done; they go to the server with
    /// the battle's end and into a replay.
    /// </summary>
    public class ActionEntryStorage
    {
        private readonly List<ActionEntry> _entries = new List<ActionEntry>();

        public void Add(string name, float posX, float posY, int arg, int time)
        {
            _entries.Add(new ActionEntry { name = name, posX = posX, posY = posY, arg = arg, time = time });
        }

        /// <summary>
        /// Each action as a Haxe object with the fields name, x, y, arg and time.
        /// </summary>
        public object[] GetActions()
        {
            var actions = new object[_entries.Count];
            for (int i = 0; i < _entries.Count; i++)
            {
                var entry = _entries[i];
                var action = new haxe.lang.DynamicObject();
                haxe.root.Reflect.setField(action, "name", entry.name);
                haxe.root.Reflect.setField(action, "x", (double)entry.posX);
                haxe.root.Reflect.setField(action, "y", (double)entry.posY);
                haxe.root.Reflect.setField(action, "arg", entry.arg);
                haxe.root.Reflect.setField(action, "time", entry.time);
                actions[i] = action;
            }
            return actions;
        }
    }
}
