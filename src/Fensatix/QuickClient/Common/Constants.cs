namespace Fensatix.QuickClient.Common
{
    public static class Constants
    {
        /// <summary>
        /// Joins a report prefix (71, 72, 73) and a group code; PacketBuilder.BuildReport splits the
        /// name on it.
        /// </summary>
        public const string DELIMITER = ".";
    }
}
