using FenvoNor.Objects.Models.Interfaces;

namespace FenvoNor.Senders.Abstraction
{
    public interface ISender
    {
        IPathStorage Stop(bool run);
        bool FindInStorage(string path);
        void WatchFilePaths();
    }
}
