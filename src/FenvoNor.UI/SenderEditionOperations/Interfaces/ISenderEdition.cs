/*
 * Contract for a sender edit window's handler: set up choices and fields, validate, save and stop.
 */
namespace FenvoNor.UI.SenderEditionOperations.Interfaces
{
    public interface ISenderEdition
    {
        #region Methods

        void Stop();
        void InitializeExtensions();
        void InitializeParameters();
        bool SaveConfiguration();
        bool ValidateParameters();

        #endregion
    }
}
