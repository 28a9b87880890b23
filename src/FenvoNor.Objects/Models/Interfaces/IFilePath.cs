/*
 * Contract for a stored file path with flags for deletion and sent state.
 */
using Newtonsoft.Json;

namespace FenvoNor.Objects.Models.Interfaces
{
    public interface IFilePath
    {
        [JsonProperty]
        string Path { get; set; }
        [JsonProperty]
        bool Delete { get; set; }
        [JsonProperty]
        bool IsSent { get; set; }
    }
}
