/*
 * Adds, removes and edits the directory configurations shown in a ListView, and keeps the service
 * manager's GlobalConfiguration lists in step with that view. Adding and editing open a modal
 * DirectoryEdition dialog around a ConfigurationContainer and act only when the dialog was not
 * cancelled. Removing asks for confirmation first. Local and network configurations live in
 * separate lists, so each path dispatches on the configuration's type.
 */
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Configuration;
using FenvoNor.Objects.Enums;
using FenvoNor.Objects.Models.Interfaces;
using FenvoNor.Objects.Models;
using FenvoNor.UI.Managers.Interfaces;
using FenvoNor.Views.UI;
using System.Windows;
using System.Windows.Controls;

namespace FenvoNor.UI.Managers
{
    public class DirectoryManager : IDirectoryManager
    {
        #region Fields

        private IServiceManager serviceManager;

        #endregion

        #region Constructors

        public DirectoryManager( IServiceManager serviceManager )
        {
            // With no manager passed in, a new ServiceManager is built, and it loads its own
            // configuration.
            this.serviceManager = serviceManager ?? new ServiceManager();
        }

        #endregion

        #region Methods

        public void AddDirectory( ListView monitored )
        {
            // The container starts empty; AddToList later picks up whichever local or network
            // configuration the dialog put there.
            IConfigurationContainer configurationContainer = new ConfigurationContainer();
            DirectoryEdition editCommand = new DirectoryEdition( configurationContainer, false )
            {
                Owner = System.Windows.Application.Current.MainWindow
            };
            // ShowDialog blocks until the window closes, so the cancel flag is read only after the
            // user has finished.
            editCommand.ShowDialog();

            if( !editCommand.CancelDirectoryConfiguration )
            {
                AddToList( configurationContainer, monitored );
            }
        }

        public void RemoveDirectory( ListView monitored )
        {
            var selectedItem = monitored.SelectedItem;
            // Nothing happens without a selection, or when the user answers No.
            if( selectedItem != null && MessageBox.Show( "Do you want to remove this directory configuration?", "Settings", MessageBoxButton.YesNo, MessageBoxImage.Exclamation ) == MessageBoxResult.Yes )
            {
                // The item is removed from the configuration lists first and then from the view,
                // so both stay in step.
                RemoveFromList( selectedItem );
                monitored.Items.Remove( selectedItem );
            }
        }

        public void EditDirectoryConfiguration( ListView monitored )
        {
            IConfigurationContainer configurationContainer = new ConfigurationContainer();
            // The selected item is placed in the container's local or network slot according to
            // its Type.
            GetDirectoryConfigurationType( monitored.SelectedItem, configurationContainer );
            DirectoryEdition editCommand = new DirectoryEdition( configurationContainer, true )
            {
                Owner = System.Windows.Application.Current.MainWindow
            };
            editCommand.ShowDialog();

            if( !editCommand.CancelDirectoryConfiguration )
            {
                // The item is not re-added; Refresh redraws the existing entries so that changed
                // values show.
                monitored.Items.Refresh();
            }
        }

        #endregion

        #region Private Methods

        private void GetDirectoryConfigurationType( object configuration, IConfigurationContainer configurationContainer )
        {
            // Type is read through the local interface for either kind. A Network item is then
            // stored through its network interface, and any other Type leaves the container empty.
            var localDirectoryConfiguration = (ILocalDirectoryConfiguration)configuration;
            if( localDirectoryConfiguration.Type == DirectoryConfigurationType.Local )
            {
                configurationContainer.LocalDirectoryConfiguration = localDirectoryConfiguration;
            }
            else if( localDirectoryConfiguration.Type == DirectoryConfigurationType.Network )
            {
                configurationContainer.NetworkDirectoryConfiguration = (INetworkDirectoryConfiguration)configuration;
            }
        }

        private void RemoveFromList( object configuration )
        {
            // Matches on the concrete class; items of any other class are ignored.
            switch( configuration )
            {
                case LocalDirectoryConfiguration localDirectoryConfiguration: serviceManager.Configuration.LocalDirectoryConfigurations.Remove( localDirectoryConfiguration ); break;
                case NetworkDirectoryConfiguration networkDirectoryConfiguration: serviceManager.Configuration.NetworkDirectoryConfigurations.Remove( networkDirectoryConfiguration ); break;
                default: break;
            }
        }

        private void AddToList( IConfigurationContainer configurationContainer, ListView monitored )
        {
            // Local wins when both slots are set; with neither set, nothing is added.
            if( configurationContainer.LocalDirectoryConfiguration != null )
            {
                AddLocalDirectoryConfiguration( (LocalDirectoryConfiguration)configurationContainer.LocalDirectoryConfiguration, monitored );
            }
            else if( configurationContainer.NetworkDirectoryConfiguration != null )
            {
                AddNetworkDirectoryConfiguration( (NetworkDirectoryConfiguration)configurationContainer.NetworkDirectoryConfiguration, monitored );
            }
        }

        private void AddLocalDirectoryConfiguration( LocalDirectoryConfiguration localDirectoryConfiguration, ListView monitored )
        {
            // The Contains checks, which compare by Equals, stop an item that is already present
            // from being added twice to the configuration list or to the view.
            if( !serviceManager.Configuration.LocalDirectoryConfigurations.Contains( localDirectoryConfiguration ) )
            {
                serviceManager.Configuration.LocalDirectoryConfigurations.Add( localDirectoryConfiguration );
            }

            if( !monitored.Items.Contains( localDirectoryConfiguration ) )
            {
                monitored.Items.Add( localDirectoryConfiguration );
            }
        }

        private void AddNetworkDirectoryConfiguration( NetworkDirectoryConfiguration networkDirectoryConfiguration, ListView monitored )
        {
            if( !serviceManager.Configuration.NetworkDirectoryConfigurations.Contains( networkDirectoryConfiguration ) )
            {
                serviceManager.Configuration.NetworkDirectoryConfigurations.Add( networkDirectoryConfiguration );
            }

            if( !monitored.Items.Contains( networkDirectoryConfiguration ) )
            {
                monitored.Items.Add( networkDirectoryConfiguration );
            }
        }

        #endregion
    }
}
