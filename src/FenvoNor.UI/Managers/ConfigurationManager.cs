using FenvoNor.Objects.Configuration;
using FenvoNor.UI.Managers.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FenvoNor.UI.Managers
{
    /// <summary>
    /// Configuration manager specification.
    /// </summary>
    /// <seealso cref="FenvoNor.UI.Managers.Interfaces.IConfigurationManager" />
    public class ConfigurationManager : IConfigurationManager
    {
        /// <summary>
        /// The service manager
        /// </summary>
        IServiceManager serviceManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationManager"/> class.
        /// </summary>
        /// <param name="serviceManager">The service manager.</param>
        public ConfigurationManager(IServiceManager serviceManager)
        {
            // A null argument falls back to a new ServiceManager.
            this.serviceManager = serviceManager ?? new ServiceManager();
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="monitored">The monitored.</param>
        /// <param name="oldConfiguration">The old configuration.</param>
        public void LoadConfiguration(ListView monitored, GlobalConfiguration oldConfiguration = null)
        {
            if (oldConfiguration != null)
            { 
                // A supplied old configuration replaces the service manager's configuration with
                // its clone before the list is filled.
                serviceManager.Configuration = (GlobalConfiguration)oldConfiguration.Clone();
            }

            var initConfiguration = serviceManager.Configuration;
            // With no configuration the list is left as it was, stale items included.
            if (initConfiguration != null)
            {
                LoadConfigurationItems(initConfiguration, monitored);
            }
                
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <returns></returns>
        public bool SaveConfiguration()
        {
            try
            {
                // Saving runs only when CompareConfiguration returns false. True means no
                // exception was thrown, not that anything was written.
                if (serviceManager.CompareConfiguration() == false)
                {
                    serviceManager.SaveConfiguration();
                    MessageBox.Show("Configuration saved.", "Settings", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including in the comparison, is shown to the user and turned into
                // false rather than rethrown.
                MessageBox.Show(string.Format("Cannot save the configuration : {0}", ex.Message), "Settings", MessageBoxButton.OK);
                return false;
            }


        }

        /// <summary>
        /// Loads the configuration items.
        /// </summary>
        /// <param name="initConfiguration">The initialize configuration.</param>
        /// <param name="monitored">The monitored.</param>
        private void LoadConfigurationItems(GlobalConfiguration initConfiguration, ListView monitored)
        {
            // Clearing first keeps a reload from duplicating entries. Local entries are always
            // listed before network ones.
            monitored.Items.Clear();

            initConfiguration.LocalDirectoryConfigurations.ForEach(x => monitored.Items.Add(x));
            initConfiguration.NetworkDirectoryConfigurations.ForEach(x => monitored.Items.Add(x));
        }
    }
}
