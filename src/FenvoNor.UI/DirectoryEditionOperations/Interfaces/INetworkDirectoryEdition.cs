namespace FenvoNor.UI.DirectoryEditionOperations.Interfaces
{
    public interface INetworkDirectoryEdition : IDirectoryEdition
    {
    }
}
