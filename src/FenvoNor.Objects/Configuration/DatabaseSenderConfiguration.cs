/*
 * Holds database sender settings that are stored as JSON, and builds a SQL Server connection
 * string from the server, database and credential parts when asked.
 */
using System.Data.SqlClient;
using Newtonsoft.Json;
using FenvoNor.Objects.Configuration.Interfaces;

namespace FenvoNor.Objects.Configuration
{
    public class DatabaseSenderConfiguration : IDatabaseSenderConfiguration
    {
        [JsonProperty]
        public bool IsEnabled { get; set; }
        [JsonIgnore]
        public string ConnectionString => GenerateConnectionString();
        [JsonProperty]
        public string ProcedureName { get; set; }
        [JsonProperty]
        public string ServerName { get; set; }
        [JsonProperty]
        public string DatabaseName { get; set; }
        [JsonProperty]
        public string User { get; set; }
        [JsonProperty]
        public string Password { get; set; }

        /// <summary>
        /// Sets the four keywords on a fresh builder and returns its combined string.
        /// </summary>
        private string GenerateConnectionString()
        {
            var builder = new SqlConnectionStringBuilder();
            builder["Data Source"] = ServerName;
            builder["User ID"] = User;
            builder["Password"] = Password;
            builder["Initial Catalog"] = DatabaseName;
            return builder.ConnectionString;
        }

        /// <summary>
        /// A shallow copy is enough here because every stored member is a string or a bool.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
