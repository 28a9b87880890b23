/*
 * Contract pairing one local and one network directory configuration, each settable.
 */
using FenvoNor.Objects.Configuration.Interfaces;

namespace FenvoNor.Objects.Models.Interfaces
{
    public interface IConfigurationContainer
    {
        ILocalDirectoryConfiguration LocalDirectoryConfiguration { get; set; }
        INetworkDirectoryConfiguration NetworkDirectoryConfiguration { get; set; }
    }
}
