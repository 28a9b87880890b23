/*
 * Stores one file path for JSON, with Delete and IsSent flags that stay false until set.
 */
using Newtonsoft.Json;
using FenvoNor.Objects.Models.Interfaces;

namespace FenvoNor.Objects.Models
{
    public class FilePath : IFilePath
    {
        [JsonProperty]
        public string Path { get; set; }
        [JsonProperty]
        public bool Delete { get; set; }
        [JsonProperty]
        public bool IsSent { get; set; }
    }
}
