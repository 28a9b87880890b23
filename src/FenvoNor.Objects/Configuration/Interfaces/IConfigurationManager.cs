using FenvoNor.Objects.Configuration;

namespace FenvoNor.Configuration.Interfaces
{
    public interface IConfigurationManager
    {
        GlobalConfiguration LoadConfiguration();
        void SaveConfiguration(GlobalConfiguration configuration);
    }
}
