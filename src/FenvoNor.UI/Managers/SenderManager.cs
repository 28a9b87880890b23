/*
 * Opens a modal SenderEdition dialog for one sender type over the shared service manager. When the
 * dialog reports cancellation, it calls SetSender for that same type.
 */
using FenvoNor.Objects.Configuration;
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Enums;
using FenvoNor.UI.Managers.Interfaces;
using FenvoNor.Views.UI;
using System.Windows;

namespace FenvoNor.UI.Managers
{
    public partial class SenderManager : ISenderManager
    {
        #region Fields

        private IServiceManager serviceManager;

        #endregion

        #region Constructors

        public SenderManager( IServiceManager serviceManager )
        {
            // A new ServiceManager is built when none is passed in.
            this.serviceManager = serviceManager ?? new ServiceManager();
        }

        #endregion

        #region Methods

        public void EditSender( SenderConfigurationType type )
        {
            SenderEdition editCommand = new SenderEdition( serviceManager, type )
            {
                Owner = System.Windows.Application.Current.MainWindow
            };
            editCommand.ShowDialog();

            // SetSender runs only on cancel; a confirmed dialog needs no follow-up here.
            if( editCommand.CancelSenderConfiguration )
            {
                SetSender( type );
            }
        }

        #endregion
    }
}
