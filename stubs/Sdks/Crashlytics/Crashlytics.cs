// Stand-in for Fabric's Crashlytics crash reporting: no report leaves this machine.
using UnityEngine;

namespace Fabric.Crashlytics
{
    public static class Crashlytics
    {
        // The game feeds this from its log callback, so the lines are in the log already; writing
        // them back to the log would call the callback again without end.
        public static void Log(string message)
        {
        }

        public static void RecordCustomException(string name, string reason, string stackTrace)
        {
            Debug.Log("Crashlytics (stand-in, nothing sent): exception " + name + ": " + reason);
        }
    }
}
