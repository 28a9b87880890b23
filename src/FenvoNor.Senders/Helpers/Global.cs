using System;
using System.IO;
using System.Reflection;

namespace FenvoNor.Helpers
{
    public static class Global
    {
        private const string ConfigurationFileName = "configuration.json";
        private const string PathStorageFileName = "pathStorage.json";

        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        public static string AssemblyConfigurationPath { get { return Path.Combine(AssemblyDirectory, ConfigurationFileName); } }
        public static string AssemblyPathStoragePath { get { return Path.Combine(AssemblyDirectory, PathStorageFileName); } }

        public static string LocalConfigurationPath { get { return ConfigurationFileName; } }
        public static string LocalPathStoragePath { get { return PathStorageFileName; } }
    }
}
