using FenvoNor.Objects.Enums;
using FenvoNor.UI.Managers.Interfaces;
using FenvoNor.UI.SenderEditionOperations;
using FenvoNor.UI.SenderEditionOperations.Interfaces;
using System.ComponentModel;
using System.Windows;
namespace FenvoNor.Views.UI
{
    public partial class SenderEdition : Window
    {
        private ISenderEdition senderEdition;

        public bool CancelSenderConfiguration { get; set; }

        public SenderEdition(IServiceManager serviceManager, SenderConfigurationType type)
        {
            InitializeComponent();
            CancelSenderConfiguration = false;
            Initialize(serviceManager, type);
        }

        private void Initialize(IServiceManager serviceManager, SenderConfigurationType type)
        {
            if (type == SenderConfigurationType.Database)
            {
                senderEdition = new DatabaseSenderEdition(serviceManager, this);
                databaseGrid.Visibility = Visibility.Visible;
            }
            else
            {
                senderEdition = new RemoteSenderEdition(serviceManager, this);
                remoteGrid.Visibility = Visibility.Visible;
            }
            senderEdition.InitializeExtensions();
            senderEdition.InitializeParameters();
        }

        #region Window elements actions

        private void saveSenderConfigButton_Click(object sender, RoutedEventArgs e)
        {
            if (senderEdition.SaveConfiguration())
            {
                Close();
            }
        }

        private void testSenderConfigButton_Click(object sender, RoutedEventArgs e)
        {
            senderEdition.ValidateParameters();
        }

        private void cancelSenderConfigButton_Click(object sender, RoutedEventArgs e)
        {
            CancelSenderConfiguration = true;
            Close();
        }

        private void senderEdit_Closing(object sender, CancelEventArgs e)
        {
            senderEdition.Stop();
        }

        #endregion Window elements actions
    }
}
