using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using FenvoNor.Objects.Configuration;
using FenvoNor.Objects.Models;
using FenvoNor.Senders;
using SqlServerStub;
using Xunit;

namespace FenvoNor.Tests
{
    public class DatabaseSenderTests : IDisposable
    {
        private readonly SqlServer server = new SqlServer("InsertData");
        private readonly string directory = Directory.CreateTempSubdirectory().FullName;
        private readonly Queue<FilePath> filePaths = new Queue<FilePath>();
        private readonly object syncQueue = new object();
        private DatabaseSender sender;

        public void Dispose()
        {
            sender?.Stop(false);
            server.Dispose();
        }

        private DatabaseSender StartSender(string procedureName)
        {
            var configuration = new GlobalConfiguration();
            configuration.DatabaseSenderConfiguration.IsEnabled = true;
            configuration.DatabaseSenderConfiguration.ServerName = $"127.0.0.1,{server.Port}";
            configuration.DatabaseSenderConfiguration.DatabaseName = "Relay";
            configuration.DatabaseSenderConfiguration.User = "relay";
            configuration.DatabaseSenderConfiguration.Password = "relay";
            configuration.DatabaseSenderConfiguration.ProcedureName = procedureName;
            sender = new DatabaseSender(configuration, true, filePaths, new PathStorage(), new object(), syncQueue);
            new Thread(sender.WatchFilePaths) { IsBackground = true }.Start();
            return sender;
        }

        private string Queue(string name, string content, bool delete = false)
        {
            var path = Path.Combine(directory, name);
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            lock (syncQueue)
            {
                filePaths.Enqueue(new FilePath { Path = path, Delete = delete });
            }
            return path;
        }

        private bool InStorage(string path)
        {
            lock (syncQueue)
            {
                return sender.FindInStorage(path);
            }
        }

        private void WaitUntilQueueIsHandled()
        {
            WaitFor(() => { lock (syncQueue) { return filePaths.Count == 0; } });
        }

        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(50);
            }
            Assert.True(condition());
        }

        private static void AssertPackage(ProcedureCall call, string path, string content)
        {
            var package = XElement.Parse(call.Parameters["@data"]);
            Assert.Equal("POSOutput", package.Name.LocalName);
            Assert.Equal(path, package.Attribute("original_path").Value);
            var generationTime = DateTime.ParseExact(package.Attribute("generation_time").Value, "MM-dd-yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            Assert.InRange(generationTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal(content, package.Element("RawData").Value);
            Assert.Equal(path, call.Parameters["@ipAddress"]);
        }

        [Fact]
        public void QueuedFilesReachTheProcedure()
        {
            // A zone where it is two in the afternoon, so that the generation time needs a 24-hour clock.
            var timeZone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", $"Etc/GMT{DateTime.UtcNow.Hour - 14:+0;-0}");
            TimeZoneInfo.ClearCachedData();
            try
            {
                StartSender("InsertData");
                var kept = Queue("kept.xml", "<order>kept</order>");
                var deleted = Queue("deleted.txt", "deleted content", delete: true);

                WaitUntilQueueIsHandled();

                var calls = server.Calls;
                Assert.Equal(2, calls.Count);
                AssertPackage(calls[0], kept, "<order>kept</order>");
                AssertPackage(calls[1], deleted, "deleted content");
                Assert.False(File.Exists(deleted));
                Assert.True(File.Exists(kept));
                Assert.True(InStorage(kept));
                Assert.False(InStorage(deleted));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", timeZone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void EmptyMissingAndUnreadableFilesAreNotSent()
        {
            StartSender("InsertData");
            var empty = Queue("empty.xml", "");
            var missing = Queue("missing.xml", null);
            var locked = Queue("locked.xml", "<order>locked</order>");
            var log = new StringWriter();
            var console = Console.Out;

            using (new FileStream(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Console.SetOut(log);
                try
                {
                    WaitUntilQueueIsHandled();
                }
                finally
                {
                    Console.SetOut(console);
                }
            }

            Assert.Empty(server.Calls);
            Assert.False(InStorage(empty));
            Assert.False(InStorage(missing));
            Assert.False(InStorage(locked));
            Assert.Contains($"ERROR Error while reading file: {locked}, System.IO.IOException", log.ToString());
        }

        [Fact]
        public void FailedSendLeavesTheFileOutOfStorage()
        {
            StartSender("UnknownProcedure");
            var path = Queue("failed.xml", "<order>failed</order>", delete: true);
            var unpackable = Queue("pages.txt", "page one\fpage two", delete: true);

            WaitUntilQueueIsHandled();

            Assert.Empty(server.Calls);
            Assert.True(File.Exists(path));
            Assert.False(InStorage(path));
            Assert.True(File.Exists(unpackable));
            Assert.False(InStorage(unpackable));
        }

        [Fact]
        public void StatusReachesTheProcedure()
        {
            StartSender("InsertData").SendStatus("relay started");

            var call = Assert.Single(server.Calls);
            Assert.Equal("relay started", XElement.Parse(call.Parameters["@data"]).Attribute("Status_info").Value);
        }
    }
}
