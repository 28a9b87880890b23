using FenvoNor.Objects.Configuration;
using FenvoNor.Objects.Models;
using FenvoNor.Objects.Models.Interfaces;
using FenvoNor.Sender.Manager;
using FenvoNor.Senders.Abstraction;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace FenvoNor.Senders
{
    public class DatabaseSender : Abstraction.Sender
    {
        public DatabaseSender(GlobalConfiguration globalConfiguration, bool runService, Queue<FilePath> filePaths, IPathStorage pathStorage, object syncStorage, object syncQueue) 
            : base(runService, filePaths, pathStorage, syncStorage, syncQueue)
        {
            senderManager = new SenderManager(globalConfiguration.DatabaseSenderConfiguration.ConnectionString, globalConfiguration.DatabaseSenderConfiguration.ProcedureName);
        }

        public override void SendStatus(string status)
        {
            XElement statusData = new XElement("RawData", new XAttribute("Status_info", status));
            senderManager.SendData(Convert.ToString(statusData) ?? "", "");
        }

        protected override bool SendData(string data, string path)
        {
            bool result = true;
            try
            {
                var package = PackData(Guid.NewGuid(), DateTime.Now, data, path, 1, 1);
                result = senderManager.SendData(package, path);
            }
            catch(Exception ex)
            {
                logInstance.Error($"Error while sending data: {ex}");
                result = false;
            }
            return result;
        }

        private string PackData(Guid guid, DateTime time, string part, string path, int count, int order)
        {
            XElement posElement = new XElement("POSOutput", new XAttribute("guid", guid.ToString()), new XAttribute("parts", count.ToString()),
                                                            new XAttribute("order", order.ToString()), new XAttribute("part_before_serialization_size", part.Length.ToString()),
                                                            new XAttribute("original_path", path), new XAttribute("generation_time", time.ToString("MM-dd-yyyy HH:mm:ss")));
            XElement rawElement = new XElement("RawData", new XCData(part));
            posElement.Add(rawElement);
            return posElement.ToString();
        }

    }
}
