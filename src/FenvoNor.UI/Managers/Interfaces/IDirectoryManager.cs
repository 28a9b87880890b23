/*
 * Contract for adding, removing and editing the directory configurations listed in a ListView.
 */
using System.Windows.Controls;

namespace FenvoNor.UI.Managers.Interfaces
{
    public interface IDirectoryManager
    {
        #region Methods

        void AddDirectory( ListView monitored );
        void RemoveDirectory( ListView monitored );
        void EditDirectoryConfiguration( ListView monitored );

        #endregion
    }
}
