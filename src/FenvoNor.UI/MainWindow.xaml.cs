using FenvoNor.Objects.Enums;
using FenvoNor.UI.Helpers;
using FenvoNor.UI.Managers;
using FenvoNor.UI.Managers.Interfaces;
using FenvoNor.Views.UI;
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FenvoNor.UI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Properties



        IServiceManager serviceManager;
        IDirectoryManager directoryManager;
        IConfigurationManager configurationManager;
        ISenderManager senderManager;
        #endregion

        #region Events
        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindow"/> class.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Handles the Click event of the startButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void startButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Can't start the service. {0}", ex.Message), "Service status", MessageBoxButton.OK, MessageBoxImage.Warning);
                Refresh();
            }

        }

        /// <summary>
        /// Handles the Click event of the stopButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void stopButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Stop();

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Can't stop the service. {0}", ex.Message), "Service status", MessageBoxButton.OK, MessageBoxImage.Warning);
                Refresh();
            }

        }

        /// <summary>
        /// Handles the Click event of the refreshButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Refresh();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Handles the Click event of the addDirectoryButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void addDirectoryButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                directoryManager.AddDirectory(monitoredDirectoriesListView);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Can't add the directory. {0}", ex.Message), "Settings", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Handles the Click event of the removeDirectoryButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void removeDirectoryButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                directoryManager.RemoveDirectory(monitoredDirectoriesListView);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Can't remove the directory. {0}", ex.Message), "Settings", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Handles the Click event of the saveButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
                configurationManager.SaveConfiguration();
        }

        /// <summary>
        /// Handles the Click event of the resetButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void resetButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ResetConfiguration();

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Can't save configuration. {0}", ex.Message), "Settings", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Handles the Closing event of the Configuration control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        private void onClose(object sender, CancelEventArgs e)
        {
            try
            {
                Close(e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the monitoredDirectoriesListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void monitoredDirectoriesListView_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                directoryManager.EditDirectoryConfiguration(monitoredDirectoriesListView);
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Handles the Click event of the editDirectoryButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void editDirectoryButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                directoryManager.EditDirectoryConfiguration(monitoredDirectoriesListView);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the Click event of the senderSettingsButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void senderSettingsButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                senderManager.EditSender(GetSenderType());
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Radio callbacks
        /// <summary>
        /// Gets the type of the sender.
        /// </summary>
        /// <returns></returns>
        private SenderConfigurationType GetSenderType()
        {
            SenderConfigurationType senderType = SenderConfigurationType.None;
            if (remoteSenderRadioButton.IsChecked == true)
            {
                senderType = SenderConfigurationType.RemoteServer;
            }
            if (databaseSenderRadioButton.IsChecked == true)
            {
                senderType = SenderConfigurationType.Database;
            }

            return senderType;
        }
        /// <summary>
        /// Handles the Click event of the databaseSenderRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void databaseSenderRadioButton_Click(object sender, RoutedEventArgs e)
        {

            serviceManager.Configuration.RemoteSenderConfiguration.IsEnabled = false;
            serviceManager.Configuration.DatabaseSenderConfiguration.IsEnabled = true;
            senderManager.EditSender(GetSenderType());
        }

        /// <summary>
        /// Handles the Click event of the remoteSenderRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void remoteSenderRadioButton_Click(object sender, RoutedEventArgs e)
        {
            serviceManager.Configuration.RemoteSenderConfiguration.IsEnabled = true;
            serviceManager.Configuration.DatabaseSenderConfiguration.IsEnabled = false;
            senderManager.EditSender(GetSenderType());
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Starts this instance.
        /// </summary>
        private void Start()
        {
            if (configurationManager.SaveConfiguration())
            {
                configurationManager.LoadConfiguration(monitoredDirectoriesListView, serviceManager.Configuration);
                serviceManager.Start();
                CheckServiceParameters();
            }
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        private void Stop()
        {
            configurationManager.LoadConfiguration(monitoredDirectoriesListView, serviceManager.Configuration);
            serviceManager.Stop();
            CheckServiceParameters();
        }

        /// <summary>
        /// Closes the specified e.
        /// </summary>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void Close(CancelEventArgs e)
        {
            var status = CheckStatus();
            if (status == ServiceControllerStatus.Stopped)
            {
                if (MessageBox.Show("Do you want to close the application without starting the service?", "Service status", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    e.Cancel = false;
                    return;
                }
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        private void Refresh()
        {
            Initialize();
            CheckServiceParameters();
        }

        /// <summary>
        /// Checks the name.
        /// </summary>
        private void CheckName()
        {
            if (serviceManager.Service != null)
                serviceNameTextBlock.Text = serviceManager.Service.ServiceName;
            else
                serviceNameTextBlock.Text = "NONE";
        }

        /// <summary>
        /// Checks the service parameters.
        /// </summary>
        private void CheckServiceParameters()
        {
            CheckStatus();
            SetButtonVisibility();
            SetRadioButtons();
        }

        /// <summary>
        /// Sets the radio buttons.
        /// </summary>
        private void SetRadioButtons()
        {
            if (serviceManager.Configuration.DatabaseSenderConfiguration.IsEnabled == true)
            {
                databaseSenderRadioButton.IsChecked = true;
                remoteSenderRadioButton.IsChecked = false;
            }
            else if (serviceManager.Configuration.RemoteSenderConfiguration.IsEnabled == true)
            {
                databaseSenderRadioButton.IsChecked = false;
                remoteSenderRadioButton.IsChecked = true;
            }
        }

        /// <summary>
        /// Resets the configuration.
        /// </summary>
        private void ResetConfiguration()
        {
            if (ConfirmReset())
            {
                Initialize();
                configurationManager.LoadConfiguration(monitoredDirectoriesListView, serviceManager.OldConfiguration);
                CheckServiceParameters();
            }
        }

        /// <summary>
        /// Checks the status.
        /// </summary>
        /// <returns></returns>
        private ServiceControllerStatus CheckStatus()
        {
            Brush color = Brushes.Black;
            if (serviceManager.Service != null)
            {

                var status = serviceManager.Service.Status;
                switch (status)
                {
                    case ServiceControllerStatus.ContinuePending:
                        color = Brushes.LightYellow;
                        break;
                    case ServiceControllerStatus.Paused:
                        color = Brushes.OrangeRed;
                        break;
                    case ServiceControllerStatus.PausePending:
                        color = Brushes.Orange;
                        break;
                    case ServiceControllerStatus.Running:
                        color = Brushes.Green;
                        break;
                    case ServiceControllerStatus.StartPending:
                        color = Brushes.DarkGreen;
                        break;
                    case ServiceControllerStatus.Stopped:
                        color = Brushes.Red;
                        break;
                    case ServiceControllerStatus.StopPending:
                        color = Brushes.Yellow;
                        break;
                    default:
                        break;
                }
                serviceStatusTextBlock.Text = serviceManager.Service.Status.ToString();
                serviceStatusTextBlock.Foreground = color;
                return serviceManager.Service.Status;
            }
            serviceStatusTextBlock.Text = "NONE";
            serviceStatusTextBlock.Foreground = color;
            return ServiceControllerStatus.ContinuePending;

        }

        /// <summary>
        /// Sets the button visibility.
        /// </summary>
        private void SetButtonVisibility()
        {
            switch (SetButtonVisibilityParameters())
            {
                case 1:
                    stopButton.Visibility = Visibility.Hidden;
                    startButton.Visibility = Visibility.Visible;
                    resetButton.Visibility = Visibility.Visible;
                    refreshButton.Visibility = Visibility.Hidden;
                    configGrid.IsEnabled = true;
                    break;
                case 2:
                    stopButton.Visibility = Visibility.Visible;
                    startButton.Visibility = Visibility.Hidden;
                    resetButton.Visibility = Visibility.Hidden;
                    refreshButton.Visibility = Visibility.Hidden;
                    configGrid.IsEnabled = false;
                    break;
                case 3:
                    stopButton.Visibility = Visibility.Hidden;
                    startButton.Visibility = Visibility.Hidden;
                    resetButton.Visibility = Visibility.Hidden;
                    refreshButton.Visibility = Visibility.Visible;
                    configGrid.IsEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Sets the button visibility parameters.
        /// </summary>
        /// <returns></returns>
        private int SetButtonVisibilityParameters()
        {
            if (serviceManager.Service != null)
            {
                switch (serviceManager.Service.Status)
                {
                    case ServiceControllerStatus.Stopped:
                    case ServiceControllerStatus.StopPending:
                    case ServiceControllerStatus.ContinuePending:
                    case ServiceControllerStatus.PausePending:
                    case ServiceControllerStatus.Paused:
                        return 1;
                    case ServiceControllerStatus.StartPending:
                    case ServiceControllerStatus.Running:
                        return 2;
                    default:
                        return 3;
                }
            }
            return 3;
        }

        /// <summary>
        /// Confirms the reset.
        /// </summary>
        /// <returns></returns>
        private bool ConfirmReset()
        {
            if (MessageBox.Show("Do you want to reset the configuration?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                return true;
            return false;
        }

        public void Initialize()
        {
            try
            {
                serviceManager = new ServiceManager();
                directoryManager = new DirectoryManager(serviceManager);
                configurationManager = new ConfigurationManager(serviceManager);
                senderManager = new SenderManager(serviceManager);

                configurationManager.LoadConfiguration(monitoredDirectoriesListView);
                CheckServiceParameters();
                CheckName();

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Can't load the configuration. {0}", ex.Message), "Settings", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }


        #endregion


    }
}
