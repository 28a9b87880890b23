namespace FenvoNor.UI.DirectoryEditionOperations.Interfaces
{
    public interface ILocalDirectoryEdition : IDirectoryEdition
    {
    }
}
