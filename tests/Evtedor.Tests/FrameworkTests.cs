/*
 * Checks the framework pieces the game builds on: locale lookup and formatting, the task queue in
 * each of its modes, the tick scheduler against a running clock, and resource storage loading from
 * a local bundle folder. Nothing advances on its own. Each test calls EngineHost.Step to run a
 * frame, so work a component leaves to its update, such as queue starts in OnlyMain mode,
 * scheduled firings and asset loads, happens only between those calls. StepTask reports
 * synchronously and logs to a shared list, which lets the queue test read the order in which tasks
 * started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Elravan.Common;
using Elravan.Evtedor.Resources;
using Elravan.Resources;
using UnityEngine;
using Xunit;
using Locale = Elravan.Locale.Locale;
using TimeProvider = Elravan.Common.TimeProvider;

namespace Evtedor.Tests
{
    [Collection("Engine")]
    public class FrameworkTests
    {
        /// <summary>
        /// Start logs the name and then calls Error or Complete on the same call stack, so the
        /// queue has the result before Start returns. Both delegates must be assigned first, or
        /// Start throws NullReferenceException.
        /// </summary>
        private class StepTask : ICommonTask
        {
            private readonly List<string> _log;
            /// <summary>
            /// Set once by the constructor; true makes Start report through Error instead of
            /// Complete.
            /// </summary>
            private readonly bool _fails;

            public StepTask(string name, List<string> log, bool fails = false)
            {
                Name = name;
                _log = log;
                _fails = fails;
            }

            public string Name { get; private set; }
            public Action<ICommonTask> Complete { get; set; }
            public Action<ICommonTask> Error { get; set; }
            public int Priority { get { return 0; } }

            public void Start()
            {
                // Logging comes before reporting, so a failing task still shows in the log, which
                // is why "b" appears in every expected run.
                _log.Add(Name);
                if (_fails) Error(this); else Complete(this);
            }

            public void Stop()
            {
            }
        }

        [Fact]
        public void LocaleFormatsItsStringsAndGivesBackMissingKeys()
        {
            // The expectations below hold for the "en" strings, and Init makes that locale
            // current.
            Locale.Init("en");
            Assert.Equal("en", Locale.Current.Shortcut);
            // With an argument the template is formatted, so "Level {0}" with 3 gives "Level 3";
            // with no argument the raw template comes back unformatted.
            Assert.Equal("Level 3", Locale.TryGet("formated_level", 3));
            Assert.Equal("Level {0}", Locale.TryGet("formated_level"));
            // An unknown key comes back as the key itself, arguments ignored, rather than as null
            // or an exception.
            Assert.Equal("no_such_key", Locale.TryGet("no_such_key", 3));
            Assert.False(Locale.ContainsKey("no_such_key"));

            // AddStrings adds keys to the current locale at run time, and they format like loaded
            // ones: 1 gives "News 1".
            Locale.AddStrings(new Dictionary<string, string> { { "inbox_title", "News {0}" } });
            Assert.Equal("News 1", Locale.TryGet("inbox_title", 1));
        }

        /// <summary>
        /// Each row gives the log the mode leaves and whether Complete is raised. Sequential and
        /// OnlyMain stop at the failing "b" and never start "c", while ParallelOnce starts all
        /// three and still raises Complete after b's Error.
        /// </summary>
        [Theory]
        [InlineData(TaskQueueMode.Sequential, "a b", false)]
        [InlineData(TaskQueueMode.ParallelOnce, "a b c", true)]
        [InlineData(TaskQueueMode.OnlyMain, "a b", false)]
        public void TaskQueueRunsInOrderAndStopsOnErrorAsItsModeSays(TaskQueueMode mode, string ran, bool completes)
        {
            var log = new List<string>();
            var queue = new TaskQueue<ICommonTask>(1, false, mode);
            queue.Add(new StepTask("a", log));
            queue.Add(new StepTask("b", log, true));
            queue.Add(new StepTask("c", log));
            ICommonTask failed = null;
            bool completed = false;
            // The handlers keep the task reported as failed and whether Complete was raised at
            // all.
            queue.Error += task => failed = task;
            queue.Complete += task => completed = true;

            queue.Start();
            // OnlyMain starts its tasks from the frame updates, one frame after a slot frees.
            for (int frame = 0; frame < 4; frame++)
            {
                EngineHost.Step();
            }

            // The log is joined by spaces, e.g. "a b" for a run that ended at the failure.
            Assert.Equal(ran, string.Join(" ", log));
            Assert.Equal("b", ((StepTask)failed).Name);
            Assert.Equal(completes, completed);
            // Whether the run stopped at the error or went on to the end, the queue is idle after
            // the four frames.
            Assert.False(queue.IsRunning);
        }

        [Fact]
        public void TickSchedulerFiresAnEventOnceTheClockPassesItsTime()
        {
            // TickScheduler is a component, so it needs a GameObject to live on.
            var scheduler = new GameObject("TickScheduler").AddComponent<TickScheduler>();
            var clock = new TimeProvider();
            // Entry times are compared with this clock's GetTime, so the deadlines below are
            // offsets from its current reading; the 150 ms sleep further down is expected to carry
            // the clock past the 100 added here.
            scheduler.Init(clock);
            int fired = 0;
            scheduler.AddAt(clock.GetTime() + 100).Complete += () => fired++;
            // A second entry at the same time is disposed at once, and the count must still end at
            // exactly one.
            scheduler.AddAt(clock.GetTime() + 100).Dispose();

            // This frame runs before the deadline, so nothing fires.
            EngineHost.Step();
            Assert.Equal(0, fired);

            Thread.Sleep(150);
            // The deadline has passed now, but while the scheduler is paused a frame still fires
            // nothing.
            scheduler.Pause(true);
            EngineHost.Step();
            Assert.Equal(0, fired);

            scheduler.Pause(false);
            // After unpausing, the single firing is expected within these two frames.
            EngineHost.Step();
            EngineHost.Step();
            Assert.Equal(1, fired);
        }

        [Fact]
        public void ResourceStorageLoadsABundleResourceThroughTheLocalLoader()
        {
            // The folder is created under the working directory, and the loader gets only the
            // relative name.
            string root = "framework-test-bundles";
            Directory.CreateDirectory(Path.Combine(Environment.CurrentDirectory, root, "units"));
            // An empty file is enough: the bundle is the "units" folder and the resource takes the
            // file name without its extension.
            File.WriteAllText(Path.Combine(Environment.CurrentDirectory, root, "units", "Tank.prefab"), "");
            var storage = ResourceStorage.Init(ResourceLoaderType.Local, root, null, null, null);
            try
            {
                Assert.Equal(new[] { "Tank" }, storage.GetBundleResourcesList("units"));
                var resource = storage.Get<GameObject>("Tank");
                GameObject loaded = null;
                // GetAsset does not call back synchronously; the callback comes only after the
                // next frame.
                resource.GetAsset(asset => loaded = asset);
                Assert.Null(loaded);

                EngineHost.Step();
                Assert.NotNull(loaded);
                Assert.Equal("Tank", loaded.name);
                // A second Get hands out the asset already loaded, the very same object, so the
                // storage keeps an asset once it has loaded it.
                Assert.Same(loaded, storage.Get<GameObject>("Tank").Asset);
            }
            finally
            {
                // This runs in finally, so a failed assertion still uninitialises the storage and
                // removes the folder; the storage is uninitialised before its folder is deleted.
                storage.Uninit();
                Directory.Delete(Path.Combine(Environment.CurrentDirectory, root), true);
            }
        }
    }
}
