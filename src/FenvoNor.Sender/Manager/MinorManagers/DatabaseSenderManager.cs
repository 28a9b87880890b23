using FenvoNor.Sender.Managers.MinorManagers.Interfaces;
using FenvoNor.Sender.Senders;
using FenvoNor.Sender.Senders.Interfaces;

namespace FenvoNor.Sender.Managers.MinorManagers
{
    public class DatabaseSenderManager : IDatabaseSenderManager
    {
        private ISender dbSender;

        public DatabaseSenderManager(string connectionString, string procedureName)
        {
            dbSender = new DBSender(connectionString, procedureName);
        }

        public bool SendData(string data, string path)
        {
            return dbSender.SendData(data, path);
        }
    }
}
