/*
 * Sends batches through ProcessingQueue to a GameServer started in each test, then reads the
 * server's World to see what it kept for the session. SignIn runs the Auth request and returns its
 * session id, and NewQueue deletes the "batch" PlayerPrefs key before building a queue, so
 * commands stored by an earlier test don't go out with this test's commands. RunFramesUntil steps
 * frames until a flag set in a callback turns true, and fails after ten seconds. BatchStorage
 * reads what the device still holds: it is empty once the server takes a batch, and the batch
 * stays there when the send fails or is refused.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Elravan.Server;
using Elravan.SharedLogic;
using Evtedor.Server;
using JsonFx.Json;
using LocalServer;
using UnityEngine;
using Xunit;

// PlayerPrefs, the engine's frames and the server's ports are one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Evtedor.Tests
{
    /// <summary>
    /// The client's server classes against the game server stand-in, on the address of the
    /// client's Config; frames run through the Unity stand-in.
    /// </summary>
    [Collection("GameServer")]
    public class ServerTests
    {
        /// <summary>
        /// The time limit is checked before each frame, and the 2 ms sleep between frames lets
        /// wall-clock time pass while a request is waiting.
        /// </summary>
        private static void RunFramesUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10), "no answer in time");
                EngineHost.Step();
                Thread.Sleep(2);
            }
        }

        private static string SignIn()
        {
            var auth = new HttpRequest(UrlType.Auth, "Auth");
            var done = false;
            auth.Complete += _ => done = true;
            auth.Start();
            RunFramesUntil(() => done);
            // The Auth response is JSON with a string sessionId, and the cast throws if the value
            // has another type.
            return (string)JsonReader.Deserialize<Dictionary<string, object>>(auth.ResponseBody)["sessionId"];
        }

        private static ProcessingQueue NewQueue(string sessionId)
        {
            // A queue sends whatever is stored under this key along with its own items, as the
            // offline test shows, so the key is cleared before the queue is built.
            PlayerPrefs.DeleteKey("batch");
            return new ProcessingQueue(sessionId);
        }

        [Fact]
        public void ACommandGoesToTheServerInABatchAndLeavesTheStorageOnceTaken()
        {
            using (var server = GameServer.Start())
            {
                var sessionId = SignIn();
                var queue = NewQueue(sessionId);
                IProcessingTask answered = null;
                queue.BatchTaskComplete += task => answered = task;

                queue.AddBatchItem(new BatchItem(1, 1000, "buyMapItem", "[\"goldGenerator\",4,16]", 17, ""));
                queue.SendBatchAuto();
                RunFramesUntil(() => answered != null);

                var taken = server.World.FindBySession(sessionId).Commands;
                Assert.Single(taken);
                Assert.Equal("buyMapItem", (string)taken[0]["name"]);
                Assert.Equal("goldGenerator", (string)taken[0]["params"][0]);
                // Once the server has answered, nothing is left in the device storage.
                Assert.Equal(0, new BatchStorage().Count);
            }
        }

        [Fact]
        public void ABatchSentWhileTheServerIsDownStaysStoredAndGoesWithTheNextSend()
        {
            // No server is running yet, so the send fails with a network error.
            var queue = NewQueue("offline");
            IProcessingTask failed = null;
            queue.ProcessingTaskError += task => failed = task;
            queue.AddBatchItem(new BatchItem(1, 1000, "collectResource", "[2]", 3, ""));
            queue.SendBatch();
            RunFramesUntil(() => failed != null);

            Assert.Equal(ServerError.NetworkError, failed.Result.Error);
            // The failed batch stays in storage.
            Assert.Equal(1, new BatchStorage().Count);

            using (var server = GameServer.Start())
            {
                var sessionId = SignIn();
                // This queue is built without NewQueue, so the stored command 1 is kept; it goes
                // out before command 2, and the server takes ids 1 and then 2.
                queue = new ProcessingQueue(sessionId);
                IProcessingTask answered = null;
                queue.BatchTaskComplete += task => answered = task;
                queue.AddBatchItem(new BatchItem(2, 1001, "collectResource", "[2]", 4, ""));
                queue.SendBatch();
                RunFramesUntil(() => answered != null);

                var taken = server.World.FindBySession(sessionId).Commands;
                Assert.Equal(new[] { 1, 2 }, taken.ConvertAll(item => (int)item["id"]));
                Assert.Equal(0, new BatchStorage().Count);
            }
        }

        [Fact]
        public void ABatchRefusedWhileTheMapIsUnderAttackRaisesTheQueueErrorWithTheTimeLeft()
        {
            using (var server = GameServer.Start())
            {
                // Two sessions sign in, and the defender's map is locked through the attacker's
                // queue.
                var defender = SignIn();
                var attacker = NewQueue(SignIn());
                var defenderMap = server.World.FindBySession(defender).MapId;
                // The lambda gives the server command its id, 1, and its time, 1000.
                var lockMap = attacker.SendServerCommand(
                    (out int id, out long time) => { id = 1; time = 1000; },
                    "lockMap", JsonWriter.Serialize(new object[] { defenderMap, null }));
                var locked = false;
                lockMap.Complete += _ => locked = true;
                RunFramesUntil(() => locked);

                // NewQueue for the attacker already cleared storage, so only the defender's new
                // command goes out.
                var queue = new ProcessingQueue(defender);
                IProcessingTask failed = null;
                queue.ProcessingTaskError += task => failed = task;
                queue.AddBatchItem(new BatchItem(1, 1000, "collectResources", "[5]", 3, ""));
                queue.SendBatch();
                RunFramesUntil(() => failed != null);

                Assert.Equal(ServerError.UnderAttack, failed.Result.Error);
                // The message holds the time left as a number, expected to be between 1 and 180.
                Assert.InRange(int.Parse((string)failed.Response["message"]), 1, 180);
                // The refused batch stays stored for a later send.
                Assert.Equal(1, new BatchStorage().Count);
            }
        }

        /// <summary>
        /// The server runs a batch's commands on the player's state: a name set there is the name
        /// the player info gives.
        /// </summary>
        [Fact]
        public void ANameSetInABatchIsTheNameOfThePlayerInfo()
        {
            using (var server = GameServer.Start())
            {
                var sessionId = SignIn();
                var queue = NewQueue(sessionId);
                var answered = false;
                queue.BatchTaskComplete += _ => answered = true;
                queue.AddBatchItem(new BatchItem(1, 1000, "setPlayerName", "[\"Ann\",false]", 0, ""));
                queue.SendBatch();
                RunFramesUntil(() => answered);

                var userId = server.World.FindBySession(sessionId).UserId;
                // The info is requested by the user id the server gave the session.
                var request = new PlayerInfoRequest<Dictionary<string, object>>(new[] { userId });
                var done = false;
                request.Complete += _ => done = true;
                request.Start();
                RunFramesUntil(() => done);
                Assert.Equal("Ann", request.PlayerInfos[userId]["name"]);
            }
        }

        /// <summary>
        /// A batch with a command the rules refuse (a second headquarters) raises the queue's error
        /// with the rules' reason; the server keeps nothing of it, and takes it as done when the
        /// device sends it again.
        /// </summary>
        [Fact]
        public void ABatchWithACommandTheRulesRefuseIsRefusedWhole()
        {
            using (var server = GameServer.Start())
            {
                var sessionId = SignIn();
                var queue = NewQueue(sessionId);
                IProcessingTask failed = null;
                queue.ProcessingTaskError += task => failed = task;
                queue.AddBatchItem(new BatchItem(1, 1000, "setPlayerName", "[\"Ann\",false]", 0, ""));
                // The second command is the one the rules refuse.
                queue.AddBatchItem(new BatchItem(2, 1000, "buyMapItem", "[\"headquarters\",4,16]", 0, ""));
                queue.SendBatch();
                RunFramesUntil(() => failed != null);

                Assert.Equal(ServerError.CommandFailed, failed.Result.Error);
                Assert.Contains("headquarters", (string)failed.Response["message"]);
                var player = server.World.FindBySession(sessionId);
                // Even the name change from the first command is dropped.
                Assert.Equal("", player.Name);
                Assert.Empty(player.Commands);

                var answered = false;
                queue.BatchTaskComplete += _ => answered = true;
                // The same stored batch is sent again, with no new items added.
                queue.SendBatch();
                RunFramesUntil(() => answered);
                Assert.Equal(0, new BatchStorage().Count);
            }
        }
    }
}
