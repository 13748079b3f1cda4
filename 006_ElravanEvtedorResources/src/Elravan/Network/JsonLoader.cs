using System;
using JsonFx.Json;

namespace Elravan.Network
{
    /// <summary>
    /// A loader that reads its answer as JSON into Data; an answer that isn't fails with
    /// DESERIALIZATION_FAILURE.
    /// </summary>
    public class JsonLoader<T> : RequestLoader
    {
        public JsonLoader(string name) : base(name)
        {
        }

        public T Data { get; private set; }

        protected override bool Process()
        {
            try
            {
                Data = JsonReader.Deserialize<T>(RawData);
                return true;
            }
            catch (Exception e)
            {
                ErrorCode = LoaderErrorCode.DESERIALIZATION_FAILURE;
                ErrorMessage = e.Message;
                return false;
            }
        }
    }
}
