/*
 * Extends the directory contract with an integer TimeInterval setting.
 */
using Newtonsoft.Json;

namespace FenvoNor.Objects.Configuration.Interfaces
{
    public interface INetworkDirectoryConfiguration : ILocalDirectoryConfiguration
    {
        [JsonProperty]
        int TimeInterval { get; set; }
    }
}
