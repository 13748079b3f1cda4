using System;
using System.Collections.Generic;

namespace Elravan.Server
{
    /// <summary>
    /// A request the ProcessingQueue sends in turn. Response is the server's answer, read as
    /// JsonFx reads untyped JSON; Result tells whether it failed and why. ErrorUnique is one
    /// handler that a caller may replace, called on failure after the Error handlers.
    /// </summary>
    public interface IProcessingTask
    {
        event Action<IProcessingTask> Started;
        event Action<IProcessingTask> Complete;
        event Action<IProcessingTask> Error;

        Action<IProcessingTask> ErrorUnique { get; set; }

        Dictionary<string, object> Response { get; }

        ProcessingResult Result { get; }
    }
}
