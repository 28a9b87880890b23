using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using FenvoNor.Objects.Enums;
using FenvoNor.Sender.Manager;
using Xunit;

namespace FenvoNor.Tests
{
    public class RemoteSenderTests
    {
        private static async Task<string> ReadConnection(TcpListener listener)
        {
            using (var client = await listener.AcceptTcpClientAsync())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            {
                return await reader.ReadToEndAsync().WaitAsync(System.TimeSpan.FromSeconds(10));
            }
        }

        [Fact]
        public async Task TcpSendsOneMessageOnItsOwnConnection()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var manager = new SenderManager(((IPEndPoint)listener.LocalEndpoint).Port, IPAddress.Loopback, SenderType.TCP);

            Assert.True(manager.SendData(SenderType.TCP, "<data>one</data>", "one.xml"));

            Assert.Equal("<data>one</data>", await ReadConnection(listener));
            listener.Stop();
        }

        [Fact]
        public async Task TcpSendsPartsInOrderOnOneConnection()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var manager = new SenderManager(((IPEndPoint)listener.LocalEndpoint).Port, IPAddress.Loopback, SenderType.TCP);

            Assert.True(manager.SendData(SenderType.TCP, "first;", "parts.xml", 1, 3));
            Assert.True(manager.SendData(SenderType.TCP, "second;", "parts.xml", 2, 3));
            Assert.True(manager.SendData(SenderType.TCP, "third", "parts.xml", 3, 3));

            Assert.Equal("first;second;third", await ReadConnection(listener));
            listener.Stop();
        }

        [Fact]
        public void TcpSendWithNoListenerFails()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Assert.False(new SenderManager(port, IPAddress.Loopback, SenderType.TCP).SendData(SenderType.TCP, "lost", "lost.xml"));
        }

        // The inode of the open TCP socket from localPort to remotePort, read from /proc/net/tcp and tcp6.
        private static string SocketInode(int localPort, int remotePort)
        {
            var rows = File.ReadAllLines("/proc/net/tcp").Concat(File.ReadAllLines("/proc/net/tcp6"))
                .Where(line => !line.TrimStart().StartsWith("sl"))
                .Select(line => line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries));
            return rows.First(row => int.Parse(row[1].Split(':')[1], NumberStyles.HexNumber) == localPort
                && int.Parse(row[2].Split(':')[1], NumberStyles.HexNumber) == remotePort)[9];
        }

        private static bool ProcessHoldsSocket(string inode)
        {
            return Directory.GetFiles("/proc/self/fd").Any(fd =>
            {
                try
                {
                    return new FileInfo(fd).LinkTarget == $"socket:[{inode}]";
                }
                catch (IOException)
                {
                    // another test closed this descriptor while it was read
                    return false;
                }
            });
        }

        [Fact]
        public async Task TcpClosesItsConnectionWhenTheRemoteDropsMidTransfer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var manager = new SenderManager(port, IPAddress.Loopback, SenderType.TCP);

            Assert.True(manager.SendData(SenderType.TCP, "first;", "parts.xml", 1, 3));
            string inode;
            using (var remote = await listener.AcceptTcpClientAsync())
            {
                inode = SocketInode(((IPEndPoint)remote.Client.RemoteEndPoint).Port, port);
                remote.Client.LingerState = new LingerOption(true, 0);
            }
            await Task.Delay(200);

            Assert.False(manager.SendData(SenderType.TCP, "second;", "parts.xml", 2, 3));
            Assert.False(ProcessHoldsSocket(inode));
            listener.Stop();
        }

        [Fact]
        public async Task UdpSendsADatagram()
        {
            using (var receiver = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                var manager = new SenderManager(((IPEndPoint)receiver.Client.LocalEndPoint).Port, IPAddress.Loopback, SenderType.UDP);

                Assert.True(manager.SendData(SenderType.UDP, "<data>udp</data>", "udp.xml"));

                var result = await receiver.ReceiveAsync().WaitAsync(System.TimeSpan.FromSeconds(10));
                Assert.Equal("<data>udp</data>", Encoding.ASCII.GetString(result.Buffer));
            }
        }
    }
}
