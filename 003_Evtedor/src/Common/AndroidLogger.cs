/*
 * Sends log messages to a Java logger class through Unity's Android bridge, mapping Unity log
 * types to codes: 2 for warning, 3 for error and 1 for every other type. The Java method receives
 * the message before the tag.
 */
using UnityEngine;
using Elravan.Common;

namespace Evtedor.Common
{
    public class AndroidLogger
    {
		public AndroidLogger() { }
		static AndroidJavaClass cls_Logger = new AndroidJavaClass("com.elravan.common.Logger");
		public static void LogMessage(string tag, string message, LogType type)
		{
            int logType = 1;
			if (type == LogType.Warning)	logType = 2;
			if (type == LogType.Error)		logType = 3;
			
            cls_Logger.CallStatic("LogMessage", message, tag, logType);
		}
    }
}
