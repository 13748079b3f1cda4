using System.Collections.Generic;

namespace Elravan.Server
{
    /// <summary>
    /// A command only the server runs (clans, carrier, clan war, map locks). Its id and time are
    /// taken when it goes out, after the commands sent before it.
    /// </summary>
    public class ServerCommandTask : ProcessingTask
    {
        private readonly string _sessionId;
        private readonly ServerCommandParamsProvider _paramsProvider;
        private readonly string _commandName;
        private readonly string _argsJson;

        public ServerCommandTask(string sessionId, ServerCommandParamsProvider paramsProvider, string commandName, string argsJson)
            : base(UrlType.ServerCommand, "Server Command " + commandName)
        {
            _sessionId = sessionId;
            _paramsProvider = paramsProvider;
            _commandName = commandName;
            _argsJson = argsJson;
        }

        protected override List<IHttpField> GenerateFields()
        {
            int commandId;
            long commandTime;
            _paramsProvider(out commandId, out commandTime);
            return new List<IHttpField>
            {
                new HttpVariable("sessionId", _sessionId),
                new HttpVariable("id", commandId.ToString()),
                new HttpVariable("time", commandTime.ToString()),
                new HttpVariable("name", _commandName),
                new HttpVariable("params", _argsJson),
            };
        }
    }
}
