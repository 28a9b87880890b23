/*
 * Contract for filling, locking and saving the directory edit window from one directory
 * configuration.
 */
namespace FenvoNor.UI.DictionaryEditionOperations.Interfaces
{
    public interface IDirectoryEdition
    {
        void InitializeParameters();
        void InitializeEditComponents();
        void SaveConfiguration();
        void EnableIntervalTextBox();
    }
}
