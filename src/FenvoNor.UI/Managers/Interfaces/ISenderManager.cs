/*
 * Contract for editing the sender configuration of a given type.
 */
using FenvoNor.Objects.Enums;

namespace FenvoNor.UI.Managers.Interfaces
{
    public interface ISenderManager
    {
        #region Methods
        void EditSender( SenderConfigurationType type );
        #endregion
    }
}
