/*
 * Contract for a directory entry: its kind, path, filter, enabled flag, whether subdirectories
 * count, and whether sent files are deleted.
 */
using Newtonsoft.Json;
using FenvoNor.Objects.Enums;

namespace FenvoNor.Objects.Configuration.Interfaces
{
    public interface ILocalDirectoryConfiguration
    {
        [JsonProperty]
        DirectoryConfigurationType Type { get; set; }
        [JsonProperty]
        string Path { get; set; }
        [JsonProperty]
        string Filter { get; set; }
        [JsonProperty]
        bool Enabled { get; set; }
        [JsonProperty]
        bool IncludeSubdirectories { get; set; }
        [JsonProperty]
        bool DeleteSentFiles { get; set; }
        object Clone();
    }
}
