/*
 * Holds one local and one network directory configuration side by side. Both start null because no
 * constructor sets them.
 */
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Models.Interfaces;

namespace FenvoNor.Objects.Models
{
    public class ConfigurationContainer : IConfigurationContainer
    {
        public ILocalDirectoryConfiguration LocalDirectoryConfiguration { get; set; }
        public INetworkDirectoryConfiguration NetworkDirectoryConfiguration { get; set; }
    }
}
