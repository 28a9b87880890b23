namespace FenvoNor.UI.SenderEditionOperations.Interfaces
{
    public interface IDatabaseSenderEdition : ISenderEdition
    {
    }
}
