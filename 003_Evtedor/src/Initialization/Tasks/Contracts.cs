/*
 * Initialization task contracts: an auth manager task that is also a loading task and exposes its
 * IAuthManager, and a provider of the processing queue.
 */
using JsonFx.Json;
using Elravan.Auth;
using UnityEngine;
using Elravan.Server;
using Evtedor.Common;
using Elravan.Social;
using Elravan.Common;
using JsonFx;

namespace Evtedor.Initialization.Tasks
{
    public interface IAuthMangerTask : ITask<ILoadingTask>, ILoadingTask
    {
        IAuthManager AuthManager { get; }
    }

    public interface IProcessingProvider
    {
        ProcessingQueue ProcessingQueue { get; }
    }
}
