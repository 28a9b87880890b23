/*
 * Contract for moving one directory configuration into and out of the edit window's controls.
 */
namespace FenvoNor.UI.DirectoryEditionOperations.Interfaces
{
    public interface IDirectoryEdition
    {
        #region Methods

        void InitializeParameters();
        void InitializeEditComponents();
        void SaveConfiguration();
        void EnableIntervalTextBox();

        #endregion
    }
}
