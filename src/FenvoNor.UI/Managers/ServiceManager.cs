/*
 * Owns the GlobalConfiguration being edited, a snapshot used to detect unsaved changes, and the
 * ServiceController for the service named FenvoNorService. The constructor locates the service,
 * builds a configuration manager and loads the configuration. If any of that throws, it shows the
 * error and continues with an empty configuration. SaveConfiguration writes the configuration and
 * refreshes the snapshot, so CompareConfiguration reports true right after a save.
 */
using FenvoNor.Configuration;
using FenvoNor.Configuration.Interfaces;
using FenvoNor.Objects.Configuration;
using FenvoNor.UI.Managers.Interfaces;
using System;
using System.Linq;
using System.ServiceProcess;
using System.Windows;

namespace FenvoNor.UI.Managers
{
    public class ServiceManager : IServiceManager
    {
        #region Fields

        FenvoNor.Configuration.Interfaces.IConfigurationManager configurationManager;
        TimeSpan timeout;

        #endregion

        #region Properties

        public GlobalConfiguration Configuration { get; set; }
        public GlobalConfiguration OldConfiguration { get; set; }
        public ServiceController Service { get; set; }

        #endregion

        #region Constructors

        public ServiceManager()
        {
            try
            {
                Initialize();
                InitializeConfiguration();
            }
            catch( Exception ex ) 
            { 
                MessageBox.Show( string.Format( "Cannot load the configuration : {0}", ex.Message ), "Settings", MessageBoxButton.OK );
                Configuration = new GlobalConfiguration();
                OldConfiguration = (GlobalConfiguration)Configuration.Clone();
            }
        }

        private void Initialize()
        {
            var services = ServiceController.GetServices();
            Service = services.FirstOrDefault( s => s.ServiceName == "FenvoNorService" );
            // Each ServiceController returned by GetServices holds a service handle, so every one
            // except the kept one is disposed.
            foreach( var service in services.Where( s => s != Service ) )
            {
                service.Dispose();
            }
            // Start and Stop wait at most 15 seconds for the new status.
            timeout = new TimeSpan( 0, 0, 15 );
            configurationManager = new FenvoNor.Configuration.ConfigurationManager( FenvoNor.Helpers.Global.AssemblyConfigurationPath );
        }

        private void InitializeConfiguration()
        {
            // A null load result is replaced by an empty GlobalConfiguration, and the snapshot is
            // taken from whichever one is kept.
            Configuration = configurationManager.LoadConfiguration() ?? new GlobalConfiguration();
            OldConfiguration = (GlobalConfiguration)Configuration.Clone();

        }

        #endregion

        #region Methods

        public bool CompareConfiguration()
        {
            // True means no changes since the last load or save, as judged by
            // GlobalConfiguration.Equals.
            return OldConfiguration.Equals( Configuration );
        }

        public void SaveConfiguration()
        {
            configurationManager.SaveConfiguration( Configuration );
            OldConfiguration = (GlobalConfiguration)Configuration.Clone();
        }

        public void Start()
        {
            if( Service != null && Service.Status != ServiceControllerStatus.Running )
            {
                Service.Start();
                // WaitForStatus throws a System.ServiceProcess.TimeoutException if the service is
                // not Running within 15 seconds. A missing service, or one that is already
                // running, is left alone.
                Service.WaitForStatus( ServiceControllerStatus.Running, timeout );
            }
        }

        public void Stop()
        {
            if( Service != null && Service.Status != ServiceControllerStatus.Stopped )
            {
                Service.Stop();
                Service.WaitForStatus( ServiceControllerStatus.Stopped, timeout );
            }
        }

        #endregion
    }
}
