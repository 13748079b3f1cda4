using System;
using UnityEngine;

namespace Elravan.Log
{
    /// <summary>
    /// Exceptions nothing caught reach the game's log as errors, which the log handlers report.
    /// Once the game is about to restart (PausedBeforeExit) they are no longer reported.
    /// </summary>
    public static class UncaughtExceptionManager
    {
        private static bool _inited;

        public static bool PausedBeforeExit { get; set; }

        public static void Init()
        {
            if (_inited)
            {
                return;
            }
            _inited = true;
            PausedBeforeExit = false;
            AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
        }

        public static void Uninit()
        {
            if (!_inited)
            {
                return;
            }
            _inited = false;
            AppDomain.CurrentDomain.UnhandledException -= OnUnhandledException;
        }

        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            if (PausedBeforeExit)
            {
                return;
            }
            var exception = args.ExceptionObject as Exception;
            Debug.LogError("Uncaught exception: " + (exception != null ? exception.ToString() : Convert.ToString(args.ExceptionObject)));
        }
    }
}
