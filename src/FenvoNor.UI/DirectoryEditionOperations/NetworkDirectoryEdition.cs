/*
 * Copies one network directory configuration into the edit window's controls and back, including
 * the time interval that the local variant leaves out. InitializeEditComponents locks the
 * directory type choice and selects the network option. InitializeParameters fills the fields, and
 * SaveConfiguration parses them back into the same configuration object. EnableIntervalTextBox
 * turns the interval box on and fills it.
 */
using FenvoNor.Objects.Configuration;
using FenvoNor.UI.DirectoryEditionOperations.Interfaces;
using FenvoNor.Views.UI;
using System;
using FenvoNor.Objects.Configuration.Interfaces;

namespace FenvoNor.UI.DirectoryEditionOperations
{
    public class NetworkDirectoryEdition : INetworkDirectoryEdition
    {
        #region Fields

        private DirectoryEdition window;
        private INetworkDirectoryConfiguration networkDirectoryConfiguration;

        #endregion

        #region Constructors

        public NetworkDirectoryEdition( DirectoryEdition window, INetworkDirectoryConfiguration networkDirectoryConfiguration )
        {
            this.window = window;
            this.networkDirectoryConfiguration = networkDirectoryConfiguration;
        }

        #endregion

        #region Methods

        public void InitializeParameters()
        {
            window.fileExtensionsComboBox.Text = networkDirectoryConfiguration.Filter;
            window.pathTextBox.Text = networkDirectoryConfiguration.Path;
            window.monitorCheckBox.IsChecked = networkDirectoryConfiguration.Enabled;
            window.monitorSubfoldersCheckBox.IsChecked = networkDirectoryConfiguration.IncludeSubdirectories;
            window.deleteFilesCheckBox.IsChecked = networkDirectoryConfiguration.DeleteSentFiles;
            // The interval is shown as plain integer text, so SaveConfiguration can parse it back.
            window.timeIntervalTextBox.Text = Convert.ToString( networkDirectoryConfiguration.TimeInterval );
        }

        public void InitializeEditComponents()
        {
            // Editing keeps the directory type fixed: the type group is disabled even when the
            // configuration is null.
            window.directoryTypeGroupBox.IsEnabled = false;
            if( networkDirectoryConfiguration != null )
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
            // Non-numeric text becomes 0 rather than failing the save.
            networkDirectoryConfiguration.TimeInterval = GetValue( window.timeIntervalTextBox.Text );
        }

        /// <summary>
        /// Returns the parsed integer, or 0 when parsing fails: "15" gives 15, while "", "abc" or
        /// "1.5" give 0, because TryParse sets its out value to 0 on failure.
        /// </summary>
        private int GetValue( string value )
        {
            Int32.TryParse( value, out int result );
            return result;
        }

        public void EnableIntervalTextBox()
        {
            window.timeIntervalTextBox.IsEnabled = true;
            // The stored interval is shown when a configuration exists; otherwise the box starts
            // at 10.
            if( networkDirectoryConfiguration != null )
            {
                window.timeIntervalTextBox.Text = Convert.ToString( networkDirectoryConfiguration.TimeInterval );
            }
            else
            {
                window.timeIntervalTextBox.Text = "10";
            }
        }

        #endregion
    }
}
