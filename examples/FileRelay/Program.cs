// The service's part, for one run: loads configuration.json from the working directory
// and sends the files named on the command line through the enabled sender.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using FenvoNor.Configuration;
using FenvoNor.Helpers;
using FenvoNor.Objects.Models;
using FenvoNor.Sender.Manager;
using FenvoNor.Senders;

namespace FileRelay
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var configuration = new ConfigurationManager(Global.LocalConfigurationPath).LoadConfiguration();
            if (configuration == null)
            {
                Console.WriteLine($"No {Global.LocalConfigurationPath} in the working directory.");
                return 1;
            }

            if (configuration.DatabaseSenderConfiguration.IsEnabled)
            {
                var syncQueue = new object();
                var filePaths = new Queue<FilePath>(args.Select(path => new FilePath { Path = path, Delete = false }));
                var sender = new DatabaseSender(configuration, true, filePaths, new PathStorage(), new object(), syncQueue);
                sender.SendStatus("FileRelay started");

                var watcher = new Thread(sender.WatchFilePaths);
                watcher.Start();
                while (true)
                {
                    Thread.Sleep(100);
                    lock (syncQueue)
                    {
                        if (filePaths.Count == 0)
                        {
                            break;
                        }
                    }
                }
                var storage = sender.Stop(false);
                watcher.Join();
                foreach (var sent in storage.Paths)
                {
                    Console.WriteLine($"Sent: {sent.Path}");
                }
            }
            else if (configuration.RemoteSenderConfiguration.IsEnabled)
            {
                var remote = configuration.RemoteSenderConfiguration;
                var manager = new SenderManager(remote.Port, IPAddress.Parse(remote.IP), remote.SenderType);
                foreach (var path in args)
                {
                    Console.WriteLine($"{path}: {(manager.SendData(remote.SenderType, File.ReadAllText(path), path) ? "sent" : "not sent")}");
                }
            }
            return 0;
        }
    }
}
