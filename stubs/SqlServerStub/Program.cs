// Starts the SQL Server stand-in: dotnet run --project stubs/SqlServerStub -- PORT PROCEDURE
using System;
using System.Linq;
using System.Threading;

namespace SqlServerStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var server = new SqlServer(args[1], int.Parse(args[0])))
            {
                server.Called += call => Console.WriteLine($"{call.Procedure} {string.Join(" ", call.Parameters.Select(p => $"{p.Key}={p.Value?.Replace("\r", "").Replace("\n", "\\n")}"))}");
                Console.WriteLine($"SQL Server stand-in on 127.0.0.1,{server.Port}, procedure {args[1]}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
