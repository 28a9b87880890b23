/*
 * Holds the current and last saved GlobalConfiguration plus a ServiceController, with methods to
 * compare, save, start and stop.
 */
using FenvoNor.Objects.Configuration;
using System.ServiceProcess;

namespace FenvoNor.UI.Managers.Interfaces
{
    public interface IServiceManager
    {
        #region Properties

        GlobalConfiguration Configuration { get; set; }
        GlobalConfiguration OldConfiguration { get; set; }
        ServiceController Service { get; set; }

        #endregion

        #region Methods

        bool CompareConfiguration();
        void SaveConfiguration();
        void Start();
        void Stop();

        #endregion
    }
}
