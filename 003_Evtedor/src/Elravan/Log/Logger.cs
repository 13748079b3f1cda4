using System;
using System.IO;
using UnityEngine;

namespace Elravan.Log
{
    /// <summary>
    /// Writes the game's log to files under the persistent data folder: log.txt is the current
    /// one; when it grows past MaxLogFileSize, or a new session starts, it moves to log.1.txt,
    /// the older ones move up by one, and only MaxLogFiles files are kept.
    /// </summary>
    public class Logger : IDisposable
    {
        private const string FileName = "log";
        private const string Extension = ".txt";

        private static Logger _instance;

        private readonly string _folder;
        private StreamWriter _writer;

        public static Logger Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Logger(Path.Combine(Application.persistentDataPath, "Logs"));
                }
                return _instance;
            }
        }

        private Logger(string folder)
        {
            _folder = folder;
            MaxLogFileSize = 1024 * 1024;
            MaxLogFiles = 5;
            Directory.CreateDirectory(_folder);
            StartNewSession();
        }

        public long MaxLogFileSize { get; set; }

        public int MaxLogFiles { get; set; }

        /// <summary>
        /// Closes the current file, moves it back in the rotation and opens a new one.
        /// </summary>
        public void StartNewSession()
        {
            lock (_folder)
            {
                CloseWriter();
                Rotate();
                _writer = new StreamWriter(GetPath(0), false);
                _writer.AutoFlush = true;
                _writer.WriteLine("Session started " + DateTime.UtcNow.ToString("u"));
            }
        }

        /// <summary>
        /// Log callbacks can come from other threads, so lines are written one at a time.
        /// </summary>
        public void OnLogging(string condition, string stackTrace, LogType type)
        {
            lock (_folder)
            {
                Write(condition, stackTrace, type);
            }
        }

        private void Write(string condition, string stackTrace, LogType type)
        {
            if (_writer == null)
            {
                return;
            }

            _writer.WriteLine(DateTime.UtcNow.ToString("HH:mm:ss.fff") + " " + type + ": " + condition);
            if ((type == LogType.Error || type == LogType.Exception) && !string.IsNullOrEmpty(stackTrace))
            {
                _writer.WriteLine(stackTrace);
            }

            if (_writer.BaseStream.Length > MaxLogFileSize)
            {
                CloseWriter();
                Rotate();
                _writer = new StreamWriter(GetPath(0), false);
                _writer.AutoFlush = true;
            }
        }

        public void Dispose()
        {
            // Under the lock of the callbacks: a line logged from another thread meanwhile must not
            // reach the closed file.
            lock (_folder)
            {
                CloseWriter();
            }
            if (_instance == this)
            {
                _instance = null;
            }
        }

        private void CloseWriter()
        {
            if (_writer != null)
            {
                _writer.Dispose();
                _writer = null;
            }
        }

        private void Rotate()
        {
            // The oldest files (from this limit on) fall out; each other one moves one place back.
            int last = Math.Max(1, MaxLogFiles) - 1;
            for (int i = last; File.Exists(GetPath(i)); i++)
            {
                File.Delete(GetPath(i));
            }
            for (int i = last - 1; i >= 0; i--)
            {
                if (File.Exists(GetPath(i)))
                {
                    File.Move(GetPath(i), GetPath(i + 1));
                }
            }
        }

        private string GetPath(int index)
        {
            return Path.Combine(_folder, index == 0 ? FileName + Extension : FileName + "." + index + Extension);
        }
    }
}
