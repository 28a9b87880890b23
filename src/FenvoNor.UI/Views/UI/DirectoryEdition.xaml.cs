/*
 * Code-behind for the window that creates or edits one directory monitoring setting on a
 * configuration container. The constructor fills the extension list. In edit mode it also locks
 * the directory type and copies the existing local or network settings into the controls. The save
 * button checks the path, whether the directory exists and, for network directories, the interval,
 * then writes the controls into the container's configuration and closes.
 * CancelDirectoryConfiguration tells the opener afterwards whether the dialog was cancelled:
 * cancel sets it true and a successful save sets it false.
 */
using FenvoNor.Objects.Configuration;
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Models.Interfaces;
using FenvoNor.UI.Helpers;
using System;
using System.Windows;
using System.Windows.Input;
using System.Text.RegularExpressions;
namespace FenvoNor.Views.UI
{
    public partial class DirectoryEdition : Window
    {
        /// <summary>
        /// True when editing a configuration already on the container; false when a new one is
        /// created on save.
        /// </summary>
        private bool edition;
        private IConfigurationContainer configurationContainer;

        /// <summary>
        /// Read by the opener after the window closes to learn whether the user cancelled.
        /// </summary>
        public bool CancelDirectoryConfiguration { get; set; }

        public DirectoryEdition(IConfigurationContainer configurationContainer, bool edition = false)
        {
            InitializeComponent();
            CancelDirectoryConfiguration = false;
            this.edition = edition;
            this.configurationContainer = configurationContainer;
            Initialize(configurationContainer,edition);
        }

        private void Initialize(IConfigurationContainer configurationContainer, bool edition)
        {
            // Any exception during setup is swallowed, so the window still opens with whatever
            // controls were filled before the failure.
            try
            {
                InitializeExtensions();
                if (edition)
                {
                    InitializeEditComponents();
                    InitializeFields();
                }
            }
            catch (Exception)
            {
            }
        }

        private void InitializeExtensions()
        {
            // Fills the filter combo box from the shared extension list, in list order.
            foreach (string extension in FileExtensions.extensions)
            {
                fileExtensionsComboBox.Items.Add(extension);
            }
        }

        private void InitializeEditComponents()
        {
            // In edit mode the directory type cannot change; the network option is selected only
            // when a network configuration exists.
            directoryTypeGroupBox.IsEnabled = false;
            if (configurationContainer.NetworkDirectoryConfiguration != null)
            {
                networkDirectoryRadioButton.IsChecked = true;
                localDirectoryRadioButton.IsChecked = false;
                timeIntervalTextBox.IsEnabled = true;
            }
        }

        private void InitializeFields()
        {
            if (configurationContainer != null)
            {
                // Local settings are checked first, so if both configurations are set the local
                // one is shown.
                if (configurationContainer.LocalDirectoryConfiguration != null)
                {
                    ShowLocalDirectoryConfiguration(configurationContainer.LocalDirectoryConfiguration);
                }
                else if (configurationContainer.NetworkDirectoryConfiguration != null)
                {
                    ShowNetworkDirectoryConfiguration(configurationContainer.NetworkDirectoryConfiguration);
                }
            }
        }

        private void ShowLocalDirectoryConfiguration(ILocalDirectoryConfiguration localDirectoryConfiguration)
        {
            fileExtensionsComboBox.Text = localDirectoryConfiguration.Filter;
            pathTextBox.Text = localDirectoryConfiguration.Path;
            monitorCheckBox.IsChecked = localDirectoryConfiguration.Enabled;
            monitorSubfoldersCheckBox.IsChecked = localDirectoryConfiguration.IncludeSubdirectories;
            deleteFilesCheckBox.IsChecked = localDirectoryConfiguration.DeleteSentFiles;
        }

        private void ShowNetworkDirectoryConfiguration(INetworkDirectoryConfiguration networkDirectoryConfiguration)
        {
            fileExtensionsComboBox.Text = networkDirectoryConfiguration.Filter;
            pathTextBox.Text = networkDirectoryConfiguration.Path;
            monitorCheckBox.IsChecked = networkDirectoryConfiguration.Enabled;
            monitorSubfoldersCheckBox.IsChecked = networkDirectoryConfiguration.IncludeSubdirectories;
            deleteFilesCheckBox.IsChecked = networkDirectoryConfiguration.DeleteSentFiles;
            // Only network settings carry an interval; the local view leaves the interval box
            // untouched.
            timeIntervalTextBox.Text = Convert.ToString(networkDirectoryConfiguration.TimeInterval);
        }

        #region Window elements actions

        private void CancelConfiguration()
        {
            // Set before Close so the flag is already true when the opener checks it.
            CancelDirectoryConfiguration = true;
            Close();
        }

        private void saveDirectoryConfigButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckConfiguration();
            }
            catch(Exception)
            {
                // Any failure while validating or saving shows an error and closes the window
                // instead of leaving it open.
                MessageBox.Show("Failed to add directory configuration.", "Directory settings", MessageBoxButton.OK, MessageBoxImage.Error);
                Close();
            }
        }

        private void searchPathButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Dialog errors are swallowed, leaving the path box unchanged.
                Search();
            }
            catch(Exception)
            {

            }
        }

        private void cancelDirectoryConfigButton_Click(object sender, RoutedEventArgs e)
        {
            CancelConfiguration();
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            ValidateNumber(e);
        }

        private void localDirectoryRadioButton_Click(object sender, RoutedEventArgs e)
        {
            EnableTextBox(true);
        }

        private void networkDirectoryRadioButton_Click(object sender, RoutedEventArgs e)
        {
            EnableTextBox(false);
        }

        #endregion Window elements actions

        private void CheckConfiguration()
        {
            // Each failed check shows a message and returns without saving, so the window stays
            // open for correction.
            if (string.IsNullOrEmpty(pathTextBox.Text))
            {
                MessageBox.Show("Set path to the monitored folder.", "Directory settings", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // The path must name an existing directory at the moment of saving, so an unreachable
            // network share is rejected too.
            if (!System.IO.Directory.Exists(pathTextBox.Text))
            {
                MessageBox.Show("Directory does not exist.", "Directory settings", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // The interval is required only for network directories; any text int.TryParse accepts
            // passes, for example "0".
            if (localDirectoryRadioButton.IsChecked != true && !int.TryParse(timeIntervalTextBox.Text, out _))
            {
                MessageBox.Show("Set the time interval.", "Directory settings", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            SaveConfiguration();
        }

        private void SaveConfiguration()
        {
            if(localDirectoryRadioButton.IsChecked == true)
            {
                // A new setting gets a fresh configuration object on the container; in edit mode
                // the existing object is updated in place.
                if (!edition)
                {
                    configurationContainer.LocalDirectoryConfiguration = new LocalDirectoryConfiguration();
                }
                SaveLocalDirectoryConfiguration();
            }
            else
            {
                if (!edition)
                {
                    configurationContainer.NetworkDirectoryConfiguration = new NetworkDirectoryConfiguration();
                }
                SaveNetworkDirectoryConfiguration();
            }            
            // Cleared after a successful save so the opener treats the dialog as accepted.
            CancelDirectoryConfiguration = false;
            Close();
        }

        private void SaveLocalDirectoryConfiguration()
        {
            configurationContainer.LocalDirectoryConfiguration.Path = pathTextBox.Text;
            // A selected extension wins over typed combo box text; an indeterminate check box
            // below saves as false.
            configurationContainer.LocalDirectoryConfiguration.Filter = (string)fileExtensionsComboBox.SelectedItem ?? fileExtensionsComboBox.Text;
            configurationContainer.LocalDirectoryConfiguration.Enabled = monitorCheckBox.IsChecked ?? false;
            configurationContainer.LocalDirectoryConfiguration.IncludeSubdirectories = monitorSubfoldersCheckBox.IsChecked ?? false;
            configurationContainer.LocalDirectoryConfiguration.DeleteSentFiles = deleteFilesCheckBox.IsChecked ?? false;
        }

        private void SaveNetworkDirectoryConfiguration()
        {
            configurationContainer.NetworkDirectoryConfiguration.Path = pathTextBox.Text;
            configurationContainer.NetworkDirectoryConfiguration.Filter = (string)fileExtensionsComboBox.SelectedItem ?? fileExtensionsComboBox.Text;
            configurationContainer.NetworkDirectoryConfiguration.Enabled = monitorCheckBox.IsChecked ?? false;
            configurationContainer.NetworkDirectoryConfiguration.IncludeSubdirectories = monitorSubfoldersCheckBox.IsChecked ?? false;
            configurationContainer.NetworkDirectoryConfiguration.DeleteSentFiles = deleteFilesCheckBox.IsChecked ?? false;
            // The text was already validated in CheckConfiguration, so the parse here succeeds for
            // values that passed.
            configurationContainer.NetworkDirectoryConfiguration.TimeInterval = GetValue(timeIntervalTextBox.Text);
        }

        private void Search()
        {
            // Uses the Windows Forms folder picker; only an OK result replaces the path, so
            // cancelling keeps the old text.
            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pathTextBox.Text = dialog.SelectedPath;
            }
        }

        private int GetValue(string value)
        {
            // Returns 0 when the text is empty, non-numeric or outside the int range; "15" gives
            // 15.
            int time;
            int.TryParse(value, out time);
            return time;
        }

        private void EnableTextBox(bool isLocal)
        {
            if (isLocal)
            {
                timeIntervalTextBox.IsEnabled = false;
            }
            else
            {
                timeIntervalTextBox.IsEnabled = true;
                // Switching to network restores the stored interval if a network configuration
                // exists, otherwise suggests 10.
                if (configurationContainer.NetworkDirectoryConfiguration != null)
                {
                    timeIntervalTextBox.Text = Convert.ToString(configurationContainer.NetworkDirectoryConfiguration.TimeInterval);
                }
                else
                {
                    timeIntervalTextBox.Text = "10";
                }
            }
        }

        private void ValidateNumber(TextCompositionEventArgs e)
        {
            // Matches any non-digit character; setting Handled rejects that typed input, so "7" is
            // accepted while "a" or "-" is blocked.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
