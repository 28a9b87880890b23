using System.IO;
using Newtonsoft.Json;
using FenvoNor.Configuration.Interfaces;
using FenvoNor.Objects.Configuration;

namespace FenvoNor.Configuration
{
    public class ConfigurationManager : IConfigurationManager
    {
        private string path;

        public ConfigurationManager(string path)
        {
            this.path = path;
        }

        public GlobalConfiguration LoadConfiguration()
        {
            if (!File.Exists(path))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<GlobalConfiguration>(File.ReadAllText(path));
        }

        public void SaveConfiguration(GlobalConfiguration configuration)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(configuration, Formatting.Indented));
        }
    }
}
