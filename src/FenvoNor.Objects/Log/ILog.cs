/*
 * Logging contract with one method per severity, each taking a single message string.
 */
namespace FenvoNor.Objects.Log
{
    public interface ILog
    {
        void Information(string message);
        void Trace(string message);
        void Warning(string message);
        void Error(string message);
        void Fatal(string message);
    }
}
