/*
 * Contract for remote sender settings: address, port, transport, packet size, two data flags, a
 * delay and a Clone method.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using FenvoNor.Objects.Enums;

namespace FenvoNor.Objects.Configuration.Interfaces
{
    public interface IRemoteSenderConfiguration
    {
        bool IsEnabled { get; set; }
        [JsonProperty]
        string IP { get; set; }
        [JsonProperty]
        int Port { get; set; }
        /// <summary>
        /// The converter writes the transport by its name, for example "UDP", rather than its
        /// number.
        /// </summary>
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        SenderType SenderType { get; set; }
        [JsonProperty]
        int PacketSize { get; set; }
        [JsonProperty]
        bool PartOutData { get; set; }
        [JsonProperty]
        bool PackData { get; set; }
        [JsonProperty]
        int DelayTime { get; set; }
        object Clone();
    }
}
