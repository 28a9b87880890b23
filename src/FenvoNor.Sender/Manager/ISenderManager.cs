using FenvoNor.Objects.Enums;

namespace FenvoNor.Sender.Manager
{
    public interface ISenderManager
    {
        bool SendData(SenderType senderType, string data, string path, int order = 0, int count = 0);
        bool SendData(string data, string path = "");
    }
}
