/*
 * Binds a local directory configuration to the directory edit window in both directions.
 * InitializeParameters copies the stored filter, path and three flags into the window's controls.
 * SaveConfiguration writes the controls back into the object passed to the constructor, so edits
 * land in that object. No time interval is read or written, and EnableIntervalTextBox disables the
 * interval text box.
 */
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.UI.DictionaryEditionOperations.Interfaces;
using FenvoNor.Views.UI;

namespace FenvoNor.UI.DictionaryEditionOperations
{
    public class LocalDirectoryEdition : ILocalDirectoryEdition, IDirectoryEdition
    {
        private DictionaryEdition window;
        private ILocalDirectoryConfiguration localDirectoryConfiguration;

        public LocalDirectoryEdition(DictionaryEdition window, ILocalDirectoryConfiguration localDirectoryConfiguration)
        {
            this.window = window;
            this.localDirectoryConfiguration = localDirectoryConfiguration;
        }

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
            // A pick from the extension list wins; when nothing is selected, the typed combo box
            // text is saved instead.
            localDirectoryConfiguration.Filter = (string)window.fileExtensionsComboBox.SelectedItem ?? window.fileExtensionsComboBox.Text;
            // IsChecked is a nullable bool, so an indeterminate check box is saved as false.
            localDirectoryConfiguration.Enabled = window.monitorCheckBox.IsChecked ?? false;
            localDirectoryConfiguration.IncludeSubdirectories = window.monitorSubfoldersCheckBox.IsChecked ?? false;
            localDirectoryConfiguration.DeleteSentFiles = window.deleteFilesCheckBox.IsChecked ?? false;
        }

        public void EnableIntervalTextBox()
        {
            window.timeIntervalTextBox.IsEnabled = false;
        }
    }
}
