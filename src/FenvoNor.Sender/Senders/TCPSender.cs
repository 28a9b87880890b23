using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using FenvoNor.Objects.Log;

namespace FenvoNor.Sender.Senders
{
    public class TCPSender : Interfaces.ISender
    {
        private IPAddress IP; //the ip of the target
        private int port; //the port on which we are sending the data
        private ILog _logger;
        private TcpClient _tcpClient;

        public TCPSender(IPAddress IP, int port)
        {
            this.IP = IP;
            this.port = port;
            _logger = Log.GetInstance;
            _tcpClient = new TcpClient();
        }

        public bool SendData(string data, string path, int order = 0, int count = 0)
        {
            var result = true;
            try
            {
                if (count == 0 || (count > 0 && order == 1))
                {
                    OpenConnection();
                }
                byte[] bytes = Encoding.ASCII.GetBytes(data);
                _tcpClient.GetStream().Write(bytes, 0, bytes.Length);

                _logger.Information(String.Format("Packet {0} {1} has been sent.", path, order > 0 ? String.Format(", part {0}/{1}", order, count) : String.Empty));
                if (order == count)
                {
                    CloseConnection();
                }
            }
            catch (Exception ex)
            {
                _tcpClient.Close();
                _logger.Error(String.Format("Error while sending packet {0} {1}: {2}", path, order > 0 ? String.Format(", part {0}/{1}", order, count) : String.Empty, ex));
                result = false;
            }

            return result;
        }

        private void OpenConnection()
        {
            _tcpClient = new TcpClient();
            if (!_tcpClient.Connected)
            {
                _tcpClient.Connect(IP.ToString(), port);
            }
        }

        private void CloseConnection()
        {
            if (_tcpClient.Connected)
            {
                _tcpClient.GetStream().Close();
                _tcpClient.Close();
            }
        }
    }
}
