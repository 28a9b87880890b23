/*
 * Contract pairing the database and remote sender configurations, both replaceable by callers.
 */
using FenvoNor.Objects.Configuration.Interfaces;

namespace FenvoNor.Objects.Models.Interfaces
{
    public interface ISenderContainer
    {
        IDatabaseSenderConfiguration DatabaseSenderConfiguration { get; set; }
        IRemoteSenderConfiguration RemoteSenderConfiguration { get; set; }
    }
}
