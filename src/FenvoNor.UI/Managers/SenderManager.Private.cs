using FenvoNor.Objects.Enums;

namespace FenvoNor.UI.Managers
{
    public partial class SenderManager
    {
        #region Private Methods

        private void SetSender( SenderConfigurationType type )
        {
            serviceManager.Configuration.DatabaseSenderConfiguration.IsEnabled = type == SenderConfigurationType.Database;
            serviceManager.Configuration.RemoteSenderConfiguration.IsEnabled = type == SenderConfigurationType.RemoteServer;
        }

        #endregion
    }
}
