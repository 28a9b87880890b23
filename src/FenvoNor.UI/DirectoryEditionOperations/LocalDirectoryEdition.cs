/*
 * Copies one local directory configuration into the edit window's controls and writes the control
 * values back into that same configuration object. InitializeParameters fills the controls and
 * SaveConfiguration reads them back. InitializeEditComponents does nothing for this kind of
 * directory, and EnableIntervalTextBox keeps the time interval box disabled.
 */
using FenvoNor.Objects.Configuration;
using FenvoNor.UI.DirectoryEditionOperations.Interfaces;
using FenvoNor.Views.UI;
using FenvoNor.Objects.Configuration.Interfaces;

namespace FenvoNor.UI.DirectoryEditionOperations
{
    public class LocalDirectoryEdition : ILocalDirectoryEdition
    {
        #region Fields

        private DirectoryEdition window;
        private ILocalDirectoryConfiguration localDirectoryConfiguration;

        #endregion

        #region Constructors

        public LocalDirectoryEdition( DirectoryEdition window, ILocalDirectoryConfiguration localDirectoryConfiguration )
        {
            this.window = window;
            this.localDirectoryConfiguration = localDirectoryConfiguration;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the path, the filter and the three check boxes; the time interval box is left
        /// untouched.
        /// </summary>
        public void InitializeParameters()
        {
            window.fileExtensionsComboBox.Text = localDirectoryConfiguration.Filter;
            window.pathTextBox.Text = localDirectoryConfiguration.Path;
            window.monitorCheckBox.IsChecked = localDirectoryConfiguration.Enabled;
            window.monitorSubfoldersCheckBox.IsChecked = localDirectoryConfiguration.IncludeSubdirectories;
            window.deleteFilesCheckBox.IsChecked = localDirectoryConfiguration.DeleteSentFiles;
        }

        public void InitializeEditComponents()
        {
        }

        public void SaveConfiguration()
        {
            localDirectoryConfiguration.Path = window.pathTextBox.Text;
            // A selected list entry wins over typed text; the typed text, such as a custom pattern
            // like *.log, is used only when nothing is selected.
            localDirectoryConfiguration.Filter = (string)window.fileExtensionsComboBox.SelectedItem ?? window.fileExtensionsComboBox.Text;
            // A check box reports null in its indeterminate state, and that is stored as false.
            localDirectoryConfiguration.Enabled = window.monitorCheckBox.IsChecked ?? false;
            localDirectoryConfiguration.IncludeSubdirectories = window.monitorSubfoldersCheckBox.IsChecked ?? false;
            localDirectoryConfiguration.DeleteSentFiles = window.deleteFilesCheckBox.IsChecked ?? false;
        }

        public void EnableIntervalTextBox()
        {
            window.timeIntervalTextBox.IsEnabled = false;
        }

        #endregion
    }
}
