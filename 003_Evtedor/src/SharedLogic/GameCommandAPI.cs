using System;
using System.Collections.Generic;
using Elravan.Server;

namespace Evtedor.SharedLogic
{
    /// <summary>
    /// The commands the client runs through the shared logic, and the ones that must reach the
    /// server at once.
    /// </summary>
    public class GameCommandAPI : lanvetor.CommandAPI
    {
        private readonly ProcessingQueue _processingQueue;

        public GameCommandAPI(Func<string, haxe.root.Array, object> executor, ProcessingQueue processingQueue) : base(executor)
        {
            _processingQueue = processingQueue;
        }

        /// <summary>
        /// Runs the command, then sends the batch it joined.
        /// </summary>
        public SendBatchTask ExecuteAndSendBatch(Action command, bool force)
        {
            command();
            return _processingQueue.SendBatch(force);
        }

        // These three need the server's answer, so their batch goes at once.
        public new SendBatchTask ChangeEnemy(string cellId)
        {
            return ExecuteAndSendBatch(() => base.ChangeEnemy(cellId), true);
        }

        public new SendBatchTask OpenGlobalMapCell(string cellId, bool spendReal)
        {
            return ExecuteAndSendBatch(() => base.OpenGlobalMapCell(cellId, spendReal), true);
        }

        public new SendBatchTask TickTournamentEnd()
        {
            return ExecuteAndSendBatch(() => base.TickTournamentEnd(), true);
        }

        public void RewardAdReward(string adContentOption, Dictionary<string, int> args)
        {
            // The shared logic names it receiveAdReward; a show without args sends none.
            ReceiveAdReward(adContentOption, args ?? new Dictionary<string, int>());
        }

        public void GenerateVideoOfferReward()
        {
            executor("generateVideoOfferReward", new haxe.root.Array(new object[] { }));
        }
    }
}
