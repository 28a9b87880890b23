/*
 * Root settings object that groups one remote sender, one database sender and any number of local
 * and network directory configurations. The constructor fills every member with a fresh object or
 * an empty list. Equals compares two instances by their Json.NET output. Clone builds a copy that
 * shares no configuration object or list with the source.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Configuration.Senders;

namespace FenvoNor.Objects.Configuration
{
    public class GlobalConfiguration : ICloneable
    {
        public GlobalConfiguration()
        {
            RemoteSenderConfiguration = new RemoteSenderConfiguration();
            DatabaseSenderConfiguration = new DatabaseSenderConfiguration();
            LocalDirectoryConfigurations = new List<LocalDirectoryConfiguration>();
            NetworkDirectoryConfigurations = new List<NetworkDirectoryConfiguration>();
        }

        [JsonProperty]
        public IRemoteSenderConfiguration RemoteSenderConfiguration { get; set; }
        [JsonProperty]
        public IDatabaseSenderConfiguration DatabaseSenderConfiguration { get; set; }
        [JsonProperty]
        public List<LocalDirectoryConfiguration> LocalDirectoryConfigurations { get; set; }
        [JsonProperty]
        public List<NetworkDirectoryConfiguration> NetworkDirectoryConfigurations { get; set; }

        /// <summary>
        /// Equal only when both serialized JSON strings match character for character. List order
        /// therefore matters, and the ignored ConnectionString plays no part.
        /// </summary>
        public bool Equals(GlobalConfiguration other)
        {
            var obj1 = JsonConvert.SerializeObject(this);
            var obj2 = JsonConvert.SerializeObject(other);
            return string.Equals(obj1, obj2);
        }

        public object Clone()
        {
            var clone = (GlobalConfiguration)MemberwiseClone();
            // Each sender is cloned and cast back to its concrete class. The cast throws
            // InvalidCastException if the property holds another implementation of the interface.
            clone.DatabaseSenderConfiguration = (DatabaseSenderConfiguration)DatabaseSenderConfiguration.Clone();
            clone.RemoteSenderConfiguration = (RemoteSenderConfiguration)RemoteSenderConfiguration.Clone();
            // New lists are needed because MemberwiseClone copied only the list references.
            // Without them, adding to the clone's list would also change the original's.
            clone.LocalDirectoryConfigurations = new List<LocalDirectoryConfiguration>();
            clone.NetworkDirectoryConfigurations = new List<NetworkDirectoryConfiguration>();
            
            // The source lists and senders must not be null, or these loops and the Clone calls
            // throw.
            foreach (var configuration in LocalDirectoryConfigurations)
            {
                clone.LocalDirectoryConfigurations.Add((LocalDirectoryConfiguration)configuration.Clone());
            }

            foreach (var configuration in NetworkDirectoryConfigurations)
            {
                clone.NetworkDirectoryConfigurations.Add((NetworkDirectoryConfiguration)configuration.Clone());
            }
            return clone;
        }
    }
}
