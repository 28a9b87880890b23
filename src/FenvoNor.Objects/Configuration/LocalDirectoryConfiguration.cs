/*
 * Local directory entry, stored as JSON, whose Type defaults to Local.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Enums;

namespace FenvoNor.Objects.Configuration
{
    public class LocalDirectoryConfiguration : ICloneable, ILocalDirectoryConfiguration
    {
        [JsonProperty]
        [JsonConverter(typeof(StringEnumConverter))]
        public DirectoryConfigurationType Type { get; set; } = DirectoryConfigurationType.Local;
        [JsonProperty]
        public string Path { get; set; }
        [JsonProperty]
        public string Filter { get; set; }
        [JsonProperty]
        public bool Enabled { get; set; }
        [JsonProperty]
        public bool IncludeSubdirectories { get; set; }
        [JsonProperty]
        public bool DeleteSentFiles { get; set; }

        /// <summary>
        /// A shallow copy is enough here because every member is a string, a bool or an enum.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
