namespace FenvoNor.Sender.Managers.MinorManagers.Interfaces
{
    public interface IDatabaseSenderManager
    {
        bool SendData(string data, string path);
    }
}
