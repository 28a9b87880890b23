// A stand-in for SQL Server, for tests and tries of the database sender only.
// It speaks just enough TDS on 127.0.0.1 for System.Data.SqlClient: a prelogin with
// no encryption, a login that it accepts, and RPC calls of one stored procedure with
// string parameters, which it records. Any other procedure gets error 2812.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace SqlServerStub
{
    public class ProcedureCall
    {
        public string Procedure { get; set; }
        public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();
    }

    public class SqlServer : IDisposable
    {
        private const byte PreLogin = 0x12;
        private const byte Login = 0x10;
        private const byte Rpc = 0x03;

        private readonly TcpListener listener;
        private readonly string procedureName;
        private readonly List<ProcedureCall> calls = new List<ProcedureCall>();

        public event Action<ProcedureCall> Called;

        public SqlServer(string procedureName, int port = 0)
        {
            this.procedureName = procedureName;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(AcceptConnections);
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public List<ProcedureCall> Calls
        {
            get
            {
                lock (calls)
                {
                    return new List<ProcedureCall>(calls);
                }
            }
        }

        public void Dispose()
        {
            listener.Stop();
        }

        private async Task AcceptConnections()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] body;
                    while ((body = ReadMessage(stream, out type)) != null)
                    {
                        switch (type)
                        {
                            case PreLogin:
                                WriteMessage(stream, new byte[] { 0x01, 0x00, 0x06, 0x00, 0x01, 0xFF, 0x02 });
                                break;
                            case Login:
                                WriteMessage(stream, Concat(
                                    new byte[] { 0xAD, 0x0A, 0x00, 0x01, 0x74, 0x00, 0x00, 0x04, 0x00, 0x0F, 0x00, 0x07, 0xD0 },
                                    new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05, 0x09, 0x04, 0xD0, 0x00, 0x34, 0x00 },
                                    Done(0xFD, 0)));
                                break;
                            case Rpc:
                                WriteMessage(stream, Call(body));
                                break;
                            default:
                                WriteMessage(stream, Done(0xFD, 0));
                                break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        private byte[] Call(byte[] body)
        {
            var reader = new BinaryReader(new MemoryStream(body), Encoding.Unicode);
            reader.ReadBytes(reader.ReadInt32() - 4);
            var call = new ProcedureCall { Procedure = new string(reader.ReadChars(reader.ReadUInt16())) };
            reader.ReadUInt16();
            while (reader.BaseStream.Position < body.Length)
            {
                var name = new string(reader.ReadChars(reader.ReadByte()));
                reader.ReadBytes(2);
                var maxLength = reader.ReadUInt16();
                reader.ReadBytes(5);
                call.Parameters[name] = maxLength == 0xFFFF ? ReadPlp(reader) : ReadValue(reader, reader.ReadUInt16());
            }

            if (!string.Equals(call.Procedure, procedureName, StringComparison.OrdinalIgnoreCase))
            {
                return Concat(Error(2812, $"Could not find stored procedure '{call.Procedure}'."), Done(0xFD, 0x02));
            }
            lock (calls)
            {
                calls.Add(call);
            }
            Called?.Invoke(call);
            return Done(0xFE, 0);
        }

        private static string ReadPlp(BinaryReader reader)
        {
            if (reader.ReadUInt64() == ulong.MaxValue)
            {
                return null;
            }
            var value = new StringBuilder();
            int chunk;
            while ((chunk = reader.ReadInt32()) != 0)
            {
                value.Append(ReadValue(reader, chunk));
            }
            return value.ToString();
        }

        private static string ReadValue(BinaryReader reader, int length)
        {
            return length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
        }

        private static byte[] Error(int number, string message)
        {
            var token = new MemoryStream();
            var writer = new BinaryWriter(token);
            writer.Write(number);
            writer.Write((byte)1);
            writer.Write((byte)16);
            writer.Write((ushort)message.Length);
            writer.Write(Encoding.Unicode.GetBytes(message));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(1);
            var data = token.ToArray();
            return Concat(new byte[] { 0xAA, (byte)data.Length, (byte)(data.Length >> 8) }, data);
        }

        private static byte[] Done(byte token, byte status)
        {
            var done = new byte[13];
            done[0] = token;
            done[1] = status;
            return done;
        }

        private static byte[] Concat(params byte[][] parts)
        {
            var all = new MemoryStream();
            foreach (var part in parts)
            {
                all.Write(part, 0, part.Length);
            }
            return all.ToArray();
        }

        private static byte[] ReadMessage(Stream stream, out byte type)
        {
            var body = new MemoryStream();
            var header = new byte[8];
            type = 0;
            do
            {
                if (!ReadExactly(stream, header))
                {
                    return null;
                }
                type = header[0];
                var packet = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(stream, packet))
                {
                    return null;
                }
                body.Write(packet, 0, packet.Length);
            }
            while ((header[1] & 0x01) == 0);
            return body.ToArray();
        }

        private static bool ReadExactly(Stream stream, byte[] buffer)
        {
            return stream.ReadAtLeast(buffer, buffer.Length, false) == buffer.Length;
        }

        private static void WriteMessage(Stream stream, byte[] body)
        {
            var length = body.Length + 8;
            stream.Write(Concat(new byte[] { 0x04, 0x01, (byte)(length >> 8), (byte)length, 0x00, 0x00, 0x01, 0x00 }, body));
        }
    }
}
