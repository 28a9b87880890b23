/*
 * Loads configuration into a ListView, optionally given an older GlobalConfiguration, and saves
 * it, reporting success as a bool.
 */
using FenvoNor.Objects.Configuration;
using System.Windows.Controls;

namespace FenvoNor.UI.Managers.Interfaces
{
    public interface IConfigurationManager
    {
        #region Methods

        void LoadConfiguration( ListView monitored, GlobalConfiguration oldConfiguration = null );
        bool SaveConfiguration();

        #endregion
    }
}
