using Newtonsoft.Json;

namespace FenvoNor.Objects.Configuration.Interfaces
{
    public interface IDatabaseSenderConfiguration
    {
        [JsonProperty]
        bool IsEnabled { get; set; }
        [JsonIgnore]
        string ConnectionString { get; }
        [JsonProperty]
        string ProcedureName { get; set; }
        [JsonProperty]
        string ServerName { get; set; }
        [JsonProperty]
        string DatabaseName { get; set; }
        [JsonProperty]
        string User { get; set; }
        [JsonProperty]
        string Password { get; set; }
        object Clone();
    }
}
