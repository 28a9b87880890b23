using FenvoNor.Objects.Enums;

namespace FenvoNor.Sender.Managers.MinorManagers.Interfaces
{
    public interface IRemoteServerSenderManager
    {
        bool SendData(SenderType senderType, string data, string path, int order = 0, int count = 0);
    }
}
