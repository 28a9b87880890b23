/*
 * Edits the remote sender settings (address, port, sender type and packet size) shown in a
 * SenderEdition window, backed by the RemoteSenderConfiguration held by the shared service
 * manager. InitializeExtensions fills the two combo boxes, and InitializeParameters then selects
 * the stored values in them and fills the text boxes. SaveConfiguration writes the window's values
 * into the configuration and checks the address and port only when CompareConfiguration reports a
 * change. If anything fails, it restores a cloned copy of the earlier settings. Stop has no
 * background work to end here.
 */
using FenvoNor.UI.Helpers;
using FenvoNor.UI.Managers.Interfaces;
using FenvoNor.UI.SenderEditionOperations.Interfaces;
using FenvoNor.Views.UI;
using System;
using System.Linq;
using System.Net;
using System.Windows;

namespace FenvoNor.UI.SenderEditionOperations
{
    /// <summary>
    /// Remote sender edition.
    /// </summary>
    /// <seealso cref="FenvoNor.UI.SenderEditionOperations.Interfaces.ISenderEdition" />
    public class RemoteSenderEdition : IRemoteSenderEdition
    {
        /// <summary>
        /// The window
        /// </summary>
        private SenderEdition window;

        /// <summary>
        /// The service manager
        /// </summary>
        private IServiceManager serviceManager;


        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteSenderEdition"/> class.
        /// </summary>
        /// <param name="serviceManager">The service manager.</param>
        /// <param name="window">The window.</param>
        public RemoteSenderEdition(IServiceManager serviceManager, SenderEdition window)
        {
            this.serviceManager = serviceManager;
            this.window = window;


        }

        /// <summary>
        /// Initializes the extensions.
        /// </summary>
        public void InitializeExtensions()
        {
            // The lists must be loaded before InitializeParameters sets SelectedItem, so the
            // stored sender type and packet size have matching items to select.
            RemoteSenderTypes.types.ForEach(x => window.senderTypeComboBox.Items.Add(x));
            PacketSizes.sizes.ForEach(x=>window.packetSizeComboBox.Items.Add(x));
        }

        /// <summary>
        /// Initializes the parameters.
        /// </summary>
        public void InitializeParameters()
        {
            if (serviceManager?.Configuration?.RemoteSenderConfiguration != null)
            {
                window.ipTextBox.Text = serviceManager.Configuration.RemoteSenderConfiguration.IP;
                // The port is stored as an int and shown as text; SaveConfiguration parses it
                // back.
                window.portTextBox.Text = Convert.ToString(serviceManager.Configuration.RemoteSenderConfiguration.Port);
                window.senderTypeComboBox.SelectedItem = serviceManager.Configuration.RemoteSenderConfiguration.SenderType;
                window.packetSizeComboBox.SelectedItem = serviceManager.Configuration.RemoteSenderConfiguration.PacketSize;
            }
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <returns></returns>
        public bool SaveConfiguration()
        {
            bool returnValue = true;
            // The clone is taken before any field changes, so a failed save can put the earlier
            // settings back. A null remote section gives a null clone, and the assignments below
            // then throw into the catch.
            var previousConfiguration = (Objects.Configuration.Interfaces.IRemoteSenderConfiguration)serviceManager.Configuration.RemoteSenderConfiguration?.Clone();
            try
            {

                // The casts unbox SelectedItem, so with nothing selected the cast from null
                // throws, and the catch reports it and restores the clone. Likewise, int.Parse
                // throws on text that is not a whole number, such as "80a", before any validation
                // runs.
                serviceManager.Configuration.RemoteSenderConfiguration.SenderType = (Objects.Enums.SenderType)window.senderTypeComboBox.SelectedItem;
                serviceManager.Configuration.RemoteSenderConfiguration.PacketSize = (int)window.packetSizeComboBox.SelectedItem;
                serviceManager.Configuration.RemoteSenderConfiguration.IP = window.ipTextBox.Text;
                serviceManager.Configuration.RemoteSenderConfiguration.Port = int.Parse(window.portTextBox.Text);

                if (serviceManager.CompareConfiguration() == false)
                {
                    // The conditions are checked left to right and stop at the first false. A
                    // disabled remote sender therefore fails with only the message below, and the
                    // port is checked only after the address passes. When CompareConfiguration
                    // returns true, none of this runs and the save returns true.
                    if (serviceManager.Configuration.RemoteSenderConfiguration.IsEnabled == true && ValidateParameters() && ValidatePort())
                    {
                        serviceManager.Configuration.RemoteSenderConfiguration.PacketSize = (int)window.packetSizeComboBox.SelectedItem;
                        serviceManager.Configuration.RemoteSenderConfiguration.SenderType = (Objects.Enums.SenderType)window.senderTypeComboBox.SelectedItem;

                        MessageBox.Show("Remote sender configuration saved.", "Settings", MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = true;
                    }
                    else
                    {
                        MessageBox.Show("Cannot save the configuration.", "Settings", MessageBoxButton.OK, MessageBoxImage.Information);
                        returnValue = false;
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Cannot save the configuration : {0}", ex.Message), "Settings", MessageBoxButton.OK);
                returnValue = false;
            }

            // Every failure path swaps the clone back, so the configuration never keeps a partly
            // written set of values.
            if (returnValue == false)
                serviceManager.Configuration.RemoteSenderConfiguration = previousConfiguration;
            return returnValue;
        }


        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// Validates the parameters.
        /// </summary>
        /// <returns></returns>
        public bool ValidateParameters()
        {
            bool valid = true;
            if (window.ipTextBox.Text.Count(c => c == '.') != 3) valid = false;
            IPAddress address;
            IPAddress.TryParse(window.ipTextBox.Text, out address);
            // TryParse leaves address null when parsing fails, and that null is what this line
            // tests.
            if (address == null) valid = false;
            if (valid == false) MessageBox.Show("Wrong IP format.", "Settings", MessageBoxButton.OK, MessageBoxImage.Information);
            
                return valid;
        }

        /// <summary>
        /// Validates the port.
        /// </summary>
        /// <returns></returns>
        private bool ValidatePort()
        {
            bool valid = true;
            int port;
            // TryParse leaves port at 0 when the text is not a number, so non-numeric text and "0"
            // are rejected alike, and any other integer passes. In SaveConfiguration this runs
            // only after int.Parse has already succeeded on the same text.
            int.TryParse(window.portTextBox.Text, out port);

            if (port != 0)
                valid = true;

            else
            {
                MessageBox.Show("Wrong port format.", "Settings", MessageBoxButton.OK, MessageBoxImage.Information);
                valid = false;
            }
            return valid;
        }
    }
}
