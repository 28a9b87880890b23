using System.Net;
using FenvoNor.Objects.Enums;
using FenvoNor.Sender.Managers.MinorManagers;
using FenvoNor.Sender.Managers.MinorManagers.Interfaces;

namespace FenvoNor.Sender.Manager
{
    public class SenderManager : ISenderManager
    {
        private IRemoteServerSenderManager remoteServerSender;

        public SenderManager(int port, IPAddress IP, SenderType senderType)
        {
            remoteServerSender = new RemoteServerSenderManager(port, IP, senderType);
        }

        private IDatabaseSenderManager databaseSender;

        public SenderManager(string connectionString, string procedureName)
        {
            databaseSender = new DatabaseSenderManager(connectionString, procedureName);
        }

        public bool SendData(SenderType senderType, string data, string path, int order = 0, int count = 0)
        {
            return remoteServerSender.SendData(senderType, data, path, order, count);
        }

        public bool SendData(string data, string path)
        {
            return databaseSender.SendData(data, path);
        }
    }
}
