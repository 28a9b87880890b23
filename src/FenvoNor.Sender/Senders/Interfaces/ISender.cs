namespace FenvoNor.Sender.Senders.Interfaces
{
    public interface ISender
    {
        bool SendData(string data, string path, int order = 0, int count = 0);
    }
}
