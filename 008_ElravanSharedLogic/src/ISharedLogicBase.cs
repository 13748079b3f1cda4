/*
 * Contract for shared game logic: command and query APIs, definitions set from JSON by group, game
 * data initialized from state and services JSON, a DataInited event, time provider and build id.
 */
using System;
using Elravan.Common;

namespace Elravan.SharedLogic
{
    public interface ISharedLogicBase<out TCommandAPI, out TQueryAPI, out TDefData, TGameData>
    {
        event Action<TGameData> DataInited;
        TCommandAPI Commands { get; }
        TQueryAPI Queries { get; }
        TDefData Defs { get; }
        TGameData Data { get; }
        void SetDefs(string defsJson, string[] groups);
        void Init(string stateJson, string servicesJson);
        TimeProvider TimeProvider { get; }
        string GetBuildId();
    }
}
