namespace FenvoNor.UI.SenderEditionOperations.Interfaces
{
    public interface IRemoteSenderEdition : ISenderEdition
    {
    }
}
