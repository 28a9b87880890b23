using System;

namespace FenvoNor.Objects.Log
{
    public class Log : ILog
    {
        private static readonly Log instance = new Log();

        private Log()
        {
        }

        public static ILog GetInstance => instance;

        public void Information(string message) => Write("INFORMATION", message);
        public void Trace(string message) => Write("TRACE", message);
        public void Warning(string message) => Write("WARNING", message);
        public void Error(string message) => Write("ERROR", message);
        public void Fatal(string message) => Write("FATAL", message);

        private void Write(string level, string message)
        {
            Console.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {level} {message}");
        }
    }
}
