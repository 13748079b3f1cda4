using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Evtedor.Tests
{
    // The test run is a device of its own: its prefs and logs go to a new folder beside the tests,
    // never to the player's, so a start after the tests finds the player's prefs as they were.
    internal static class TestDevice
    {
        [ModuleInitializer]
        internal static void UseItsOwnFolder()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "device");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            EngineHost.DataPath = folder;
        }
    }
}
