using System.Collections.Generic;
using System.Linq;
using Elravan.SharedLogic;

namespace Elravan.Server
{
    /// <summary>
    /// Sends every command stored when it goes out, as a JSON array of BatchItem.ToJson; the queue
    /// clears them from the storage only once the server has taken them.
    /// </summary>
    public class SendBatchTask : ProcessingTask
    {
        private readonly string _sessionId;
        private readonly BatchStorage _storage;

        public SendBatchTask(string sessionId, BatchStorage storage) : base(UrlType.Batch, "Send Batch")
        {
            _sessionId = sessionId;
            _storage = storage;
        }

        protected override List<IHttpField> GenerateFields()
        {
            List<BatchItem> items = _storage.Consume();
            return new List<IHttpField>
            {
                new HttpVariable("sessionId", _sessionId),
                new HttpVariable("batch", "[" + string.Join(",", items.Select(item => item.ToJson(false)).ToArray()) + "]"),
            };
        }
    }
}
