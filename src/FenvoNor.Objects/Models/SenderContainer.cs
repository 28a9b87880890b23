using FenvoNor.Objects.Configuration;
using FenvoNor.Objects.Configuration.Interfaces;
using FenvoNor.Objects.Configuration.Senders;
using FenvoNor.Objects.Models.Interfaces;

namespace FenvoNor.Objects.Models
{
    public class SenderContainer : ISenderContainer
    {
        public SenderContainer()
        {
            DatabaseSenderConfiguration = new DatabaseSenderConfiguration();
            RemoteSenderConfiguration = new RemoteSenderConfiguration();
        }
        /// <summary>
        /// Both setters accept any implementation or null.
        /// </summary>
        public IDatabaseSenderConfiguration DatabaseSenderConfiguration { get; set; }
        public IRemoteSenderConfiguration RemoteSenderConfiguration { get; set; }
    }
}
