using FenvoNor.Objects.Enums;
using System.Collections.Generic;

namespace FenvoNor.UI.Helpers
{
    public static class FileExtensions
    {
        #region Extensions

        static string txt = "*.txt";
        static string xml = "*.xml";
        static string json = "*.json";

        public static List<string> extensions = new List<string> { xml, txt, json };

        #endregion
    }

    public static class PacketSizes
    {
        #region Extensions

        public static List<int> extensions = new List<int> { 16, 32, 64 };

        #endregion
    }

    public static class RemoteSenderTypes
    {
        #region Extensions

        public static List<SenderType> extensions = new List<SenderType> { SenderType.TCP, SenderType.UDP };

        #endregion
    }
}
