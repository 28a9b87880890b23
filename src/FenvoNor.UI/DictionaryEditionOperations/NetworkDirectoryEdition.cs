/*
 * Binds a network directory configuration to the directory edit window, like the local variant but
 * with a polling time interval. InitializeParameters fills the controls from the configuration.
 * InitializeEditComponents locks the directory type and selects the network option.
 * SaveConfiguration writes the controls back into the configuration passed to the constructor and
 * parses the interval text into an int.
 */
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.UI.DictionaryEditionOperations.Interfaces;
using FenvoNor.Views.UI;
using System;

namespace FenvoNor.UI.DictionaryEditionOperations
{
    public class NetworkDirectoryEdition : INetworkDirectoryEdition, IDirectoryEdition
    {
        private DictionaryEdition window;
        private INetworkDirectoryConfiguration networkDirectoryConfiguration;

        public NetworkDirectoryEdition(DictionaryEdition window, INetworkDirectoryConfiguration networkDirectoryConfiguration)
        {
            this.window = window;
            this.networkDirectoryConfiguration = networkDirectoryConfiguration;
        }

        public void InitializeParameters()
        {
            window.fileExtensionsComboBox.Text = networkDirectoryConfiguration.Filter;
            window.pathTextBox.Text = networkDirectoryConfiguration.Path;
            window.monitorCheckBox.IsChecked = networkDirectoryConfiguration.Enabled;
            window.monitorSubfoldersCheckBox.IsChecked = networkDirectoryConfiguration.IncludeSubdirectories;
            window.deleteFilesCheckBox.IsChecked = networkDirectoryConfiguration.DeleteSentFiles;
            // The int interval is turned into text for the box, so 30 shows as "30".
            window.timeIntervalTextBox.Text = Convert.ToString(networkDirectoryConfiguration.TimeInterval);
        }

        public void InitializeEditComponents()
        {
            // Locking the type group keeps the radio choice matched to the configuration type
            // being edited.
            window.directoryTypeGroupBox.IsEnabled = false;
            if (networkDirectoryConfiguration != null)
            {
                window.networkDirectoryRadioButton.IsChecked = true;
                window.localDirectoryRadioButton.IsChecked = false;
                window.timeIntervalTextBox.IsEnabled = true;
            }
        }

        public void SaveConfiguration()
        {
            networkDirectoryConfiguration.Path = window.pathTextBox.Text;
            networkDirectoryConfiguration.Filter = (string)window.fileExtensionsComboBox.SelectedItem ?? window.fileExtensionsComboBox.Text;
            networkDirectoryConfiguration.Enabled = window.monitorCheckBox.IsChecked ?? false;
            networkDirectoryConfiguration.IncludeSubdirectories = window.monitorSubfoldersCheckBox.IsChecked ?? false;
            networkDirectoryConfiguration.DeleteSentFiles = window.deleteFilesCheckBox.IsChecked ?? false;
            networkDirectoryConfiguration.TimeInterval = GetValue(window.timeIntervalTextBox.Text);
        }

        private int GetValue(string value)
        {
            // Parses the interval text; an empty, non-numeric or out-of-range string leaves time
            // at 0, so "15" gives 15 and "abc" gives 0.
            int time;
            int.TryParse(value, out time);
            return time;
        }

        public void EnableIntervalTextBox()
        {
            window.timeIntervalTextBox.IsEnabled = true;
            // Shows the stored interval when a configuration exists, otherwise a default of 10.
            if (networkDirectoryConfiguration != null)
            {
                window.timeIntervalTextBox.Text = Convert.ToString(networkDirectoryConfiguration.TimeInterval);
            }
            else
            {
                window.timeIntervalTextBox.Text = "10";
            }
        }
    }
}
