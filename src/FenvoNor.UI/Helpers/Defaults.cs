/*
 * Holds fixed choice lists as public static fields: file filter patterns, packet sizes and remote
 * sender types.
 */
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

        /// <summary>
        /// The list order is xml, txt, json, not the order in which the fields are declared.
        /// </summary>
        public static List<string> extensions = new List<string> { xml, txt, json };

        #endregion
    }

    public static class PacketSizes
    {
        #region Sizes

        public static List<int> sizes = new List<int> { 16, 32, 64 };

        #endregion
    }

    public static class RemoteSenderTypes
    {
        #region Types

        public static List<SenderType> types = new List<SenderType> { SenderType.TCP, SenderType.UDP };

        #endregion
    }
}
