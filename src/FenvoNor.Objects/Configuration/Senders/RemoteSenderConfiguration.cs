/*
 * Remote sender settings, stored as JSON, with defaults that make a new instance usable without
 * edits.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Enums;

namespace FenvoNor.Objects.Configuration.Senders
{
    public class RemoteSenderConfiguration : IRemoteSenderConfiguration
    {
        [JsonProperty]
        public bool IsEnabled { get; set; } = true;
        [JsonProperty]
        public string IP { get; set; } = "127.0.0.1";
        [JsonProperty]
        public int Port { get; set; } = 80;
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public SenderType SenderType { get; set; } = SenderType.UDP;
        [JsonProperty]
        public int PacketSize { get; set; } = 16;
        [JsonProperty]
        public bool PartOutData { get; set; } = true;
        [JsonProperty]
        public bool PackData { get; set; } = true;
        /// <summary>
        /// Has no initializer, so it starts at zero.
        /// </summary>
        [JsonProperty]
        public int DelayTime { get; set; }

        /// <summary>
        /// A shallow copy is enough because every member is a value type or a string.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
