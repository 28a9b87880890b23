using System.IO;
using FenvoNor.Configuration;
using FenvoNor.Objects.Configuration;
using FenvoNor.Objects.Enums;
using Xunit;

namespace FenvoNor.Tests
{
    public class ConfigurationTests
    {
        private static GlobalConfiguration CreateConfiguration()
        {
            var configuration = new GlobalConfiguration();
            configuration.DatabaseSenderConfiguration.IsEnabled = true;
            configuration.DatabaseSenderConfiguration.ServerName = "db-server";
            configuration.DatabaseSenderConfiguration.DatabaseName = "Relay";
            configuration.DatabaseSenderConfiguration.ProcedureName = "InsertData";
            configuration.DatabaseSenderConfiguration.User = "relay";
            configuration.DatabaseSenderConfiguration.Password = "secret";
            configuration.RemoteSenderConfiguration.IP = "127.0.0.2";
            configuration.RemoteSenderConfiguration.Port = 9100;
            configuration.RemoteSenderConfiguration.SenderType = SenderType.TCP;
            configuration.RemoteSenderConfiguration.PacketSize = 32;
            configuration.LocalDirectoryConfigurations.Add(new LocalDirectoryConfiguration { Path = "/data/in", Filter = "*.xml", Enabled = true });
            configuration.NetworkDirectoryConfigurations.Add(new NetworkDirectoryConfiguration { Path = "/mnt/share", Filter = "*.txt", TimeInterval = 30 });
            return configuration;
        }

        [Fact]
        public void SavedConfigurationLoadsBackWithItsValues()
        {
            var directory = Directory.CreateTempSubdirectory().FullName;
            var configuration = CreateConfiguration();

            new ConfigurationManager(Path.Combine(directory, "configuration.json")).SaveConfiguration(configuration);
            var loaded = new ConfigurationManager(Path.Combine(directory, "configuration.json")).LoadConfiguration();

            Assert.True(loaded.Equals(configuration));
            Assert.Equal("db-server", loaded.DatabaseSenderConfiguration.ServerName);
            Assert.True(loaded.DatabaseSenderConfiguration.IsEnabled);
            Assert.Equal(SenderType.TCP, loaded.RemoteSenderConfiguration.SenderType);
            Assert.Equal(32, loaded.RemoteSenderConfiguration.PacketSize);
            Assert.Equal(30, loaded.NetworkDirectoryConfigurations[0].TimeInterval);
            Assert.Null(new ConfigurationManager(Path.Combine(directory, "missing.json")).LoadConfiguration());
        }

        [Fact]
        public void CloneIsDeep()
        {
            var configuration = CreateConfiguration();

            var clone = (GlobalConfiguration)configuration.Clone();
            clone.DatabaseSenderConfiguration.ServerName = "other-server";
            clone.LocalDirectoryConfigurations[0].Path = "/data/other";

            Assert.True(configuration.Equals(CreateConfiguration()));
            Assert.False(clone.Equals(configuration));
        }

        [Fact]
        public void ConnectionStringCarriesTheDatabaseSettings()
        {
            var connectionString = CreateConfiguration().DatabaseSenderConfiguration.ConnectionString;

            Assert.Contains("Data Source=db-server", connectionString);
            Assert.Contains("Initial Catalog=Relay", connectionString);
            Assert.Contains("User ID=relay", connectionString);
            Assert.Contains("Password=secret", connectionString);
        }
    }
}
