/*
 * Edits the database sender settings shown in a SenderEdition window, backed by the
 * DatabaseSenderConfiguration held by the shared service manager. InitializeParameters copies the
 * stored values into the window's boxes. SaveConfiguration copies them back, and when
 * CompareConfiguration reports a change it opens a SQL Server connection to test them. If the test
 * or any step fails, it restores a cloned copy of the previous settings. BuildConnectionString
 * fills the connectionString field that ValidateConnection reads, so it has to run first, and
 * ValidateParameters runs the same test on a separate thread that Stop can abort.
 */
using FenvoNor.UI.Helpers;
using FenvoNor.UI.Managers.Interfaces;
using FenvoNor.UI.SenderEditionOperations.Interfaces;
using FenvoNor.Views.UI;
using System;
using System.Data.SqlClient;
using System.Threading;
using System.Windows;

namespace FenvoNor.UI.SenderEditionOperations
{
    /// <summary>
    /// Database sender edition.
    /// </summary>
    /// <seealso cref="FenvoNor.UI.SenderEditionOperations.Interfaces.ISenderEdition" />
    public class DatabaseSenderEdition : IDatabaseSenderEdition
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
        /// The test
        /// </summary>
        private Thread test;
        /// <summary>
        /// The connection string
        /// </summary>
        private SqlConnectionStringBuilder connectionString;
        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseSenderEdition"/> class.
        /// </summary>
        /// <param name="serviceManager">The service manager.</param>
        /// <param name="window">The window.</param>
        public DatabaseSenderEdition(IServiceManager serviceManager, SenderEdition window)
        {
            this.serviceManager = serviceManager;
            this.window = window;
        }

        /// <summary>
        /// Initializes the extensions.
        /// </summary>
        public void InitializeExtensions()
        {
        }

        /// <summary>
        /// Initializes the parameters.
        /// </summary>
        public void InitializeParameters()
        {
            // The null-conditional chain leaves the window's boxes untouched, instead of throwing,
            // when the service manager, its configuration or the database section is null.
            if (serviceManager?.Configuration?.DatabaseSenderConfiguration != null)
            {
                window.serverNameTextBox.Text = serviceManager.Configuration.DatabaseSenderConfiguration.ServerName;
                window.databaseNameTextBox.Text = serviceManager.Configuration.DatabaseSenderConfiguration.DatabaseName;
                window.procedureNameTextBox.Text = serviceManager.Configuration.DatabaseSenderConfiguration.ProcedureName;
                window.userNameTextBox.Text = serviceManager.Configuration.DatabaseSenderConfiguration.User;
                window.passwordPasswordBox.Password = serviceManager.Configuration.DatabaseSenderConfiguration.Password;
            }
        }

        /// <summary>
        /// Saves the configuration.
        /// </summary>
        /// <returns></returns>
        public bool SaveConfiguration()
        {
            bool returnValue = true;
            // The clone is taken before any field is overwritten, so a failed save can put back
            // the earlier values. If the database section is null, the clone is null and the
            // assignment after BuildConnectionString throws into the catch below.
            var previousConfiguration = (Objects.Configuration.Interfaces.IDatabaseSenderConfiguration)serviceManager.Configuration.DatabaseSenderConfiguration?.Clone();
            try
            {
                // The string is rebuilt from the window's current text before the test, so
                // ValidateConnection checks the values being saved rather than those of an earlier
                // call.
                BuildConnectionString();
                serviceManager.Configuration.DatabaseSenderConfiguration.ServerName = window.serverNameTextBox.Text;
                serviceManager.Configuration.DatabaseSenderConfiguration.DatabaseName = window.databaseNameTextBox.Text;
                serviceManager.Configuration.DatabaseSenderConfiguration.ProcedureName = window.procedureNameTextBox.Text;
                serviceManager.Configuration.DatabaseSenderConfiguration.User = window.userNameTextBox.Text;
                serviceManager.Configuration.DatabaseSenderConfiguration.Password = window.passwordPasswordBox.Password;

                // The connection is tested only when CompareConfiguration returns false; otherwise
                // the method returns true without opening a connection. ValidateConnection runs on
                // the calling thread here, so the save waits for Open to finish or fail.
                if (serviceManager.CompareConfiguration() == false)
                {
                    if (ValidateConnection() == false)
                    {
                        // ValidateConnection has already shown the driver's error text; this
                        // second box tells the user the values were not kept.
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
            // Every failure path, whether a failed test or any exception, ends here and swaps the
            // clone back in. The configuration therefore holds either all five new values or the
            // earlier ones.
            if (returnValue == false)
                serviceManager.Configuration.DatabaseSenderConfiguration = previousConfiguration;
            return returnValue;

        }
        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Ends a test started by ValidateParameters; the ThreadAbortException this raises
                // in that thread is caught in ValidateConnection. The empty catch also absorbs the
                // NullReferenceException raised when no test thread has been started yet.
                test.Abort();
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Validates the parameters.
        /// </summary>
        /// <returns></returns>
        public bool ValidateParameters()
        {
            BuildConnectionString();
            bool returnValue = false;
            // The connection test runs on a separate thread kept in the test field so that Stop
            // can abort it. Its outcome reaches the user through the message boxes in
            // ValidateConnection.
            test = new Thread(() =>
            {
                returnValue = ValidateConnection();
            });
            test.Start();

            return returnValue;
        }


        /// <summary>
        /// Builds the connection string.
        /// </summary>
        private void BuildConnectionString()
        {
            connectionString = new SqlConnectionStringBuilder();
            // Each key gets the box's text, or an empty string when the text is null, under the
            // connection-string keywords that SqlConnectionStringBuilder accepts.
            connectionString["Data Source"] = window.serverNameTextBox.Text??"";
            connectionString["User ID"] = window.userNameTextBox.Text??"";
            connectionString["Password"] = window.passwordPasswordBox.Password ?? ""; 
            connectionString["Initial Catalog"] = window.databaseNameTextBox.Text ?? "" ;

        }

        /// <summary>
        /// Validates the connection.
        /// </summary>
        /// <returns></returns>
        private bool ValidateConnection()
        {

            try
            {
                // Opening the connection and disposing of it at once is the whole test: success
                // means the server accepted the server name, database and credentials.
                using (SqlConnection con = new SqlConnection(connectionString.ConnectionString))
                {
                    con.Open();
                }
            }
            catch (ThreadAbortException)
            {
                // An abort from Stop ends the test silently, with no error box.
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Settings", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }


            MessageBox.Show("Connection is valid.", "Settings", MessageBoxButton.OK, MessageBoxImage.Information);
            return true;
        }
    }
}
