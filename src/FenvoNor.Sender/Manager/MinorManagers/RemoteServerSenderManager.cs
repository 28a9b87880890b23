using System.Net;
using FenvoNor.Objects.Enums;
using FenvoNor.Sender.Managers.MinorManagers.Interfaces;
using FenvoNor.Sender.Senders;
using FenvoNor.Sender.Senders.Interfaces;

namespace FenvoNor.Sender.Managers.MinorManagers
{
    public class RemoteServerSenderManager : IRemoteServerSenderManager
    {
        private int port;
        private IPAddress IP;
        private ISender sender;

        public RemoteServerSenderManager(int port, IPAddress IP, SenderType senderType)
        {
            this.port = port;
            this.IP = IP;
            Initialize(senderType);
        }

        private void Initialize(SenderType senderType)
        {
            switch (senderType)
            {
                case SenderType.TCP:
                    sender = new TCPSender(IP, port);
                    break;
                case SenderType.UDP:
                    sender = new UDPSender(IP, port);
                    break;
            }
        }

        public bool SendData(SenderType senderType, string data, string path, int order = 0, int count = 0)
        {
            return sender.SendData(data, path, order, count);
        }
    }
}
