using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FenvoNor.Objects.Log;

namespace FenvoNor.Sender.Senders
{
    public class UDPSender : Interfaces.ISender
    {
        private IPAddress IP; //target ip
        private int port; //port on which we are sending
        private ILog logInstance;

        public UDPSender(IPAddress IP, int port)
        {
            this.IP = IP;
            this.port = port;

            logInstance = Log.GetInstance;
        }

        public bool SendData(string data, string path, int order = 0, int count = 0)
        {
            var result = true;
            try
            {
                byte[] bytes = Encoding.ASCII.GetBytes(data);
                var endPoint = new IPEndPoint(IP, port);
                using (Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    sock.SendTimeout = 1;
                    sock.SendTo(bytes, endPoint);
                }

                logInstance.Information(String.Format("Packet {0}{1} has been sent.", path, order > 0 ? String.Format(", part {0}/{1}", order, count) : String.Empty));
            }
            catch (Exception ex)
            {
                logInstance.Error(String.Format("Error while sending packet {0} {1}: {2}", path, order > 0 ? String.Format(", part {0}/{1}", order, count) : String.Empty, ex));
                result = false;
            }
            return result;
        }
    }
}
